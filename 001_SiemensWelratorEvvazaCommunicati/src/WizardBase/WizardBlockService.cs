using Siemens.Welrator.Lang.IdentManager.DOL.Ident;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    using System;
    using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
    using Siemens.Welrator.Lang.Model.Blocks;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Events;
    using Siemens.Automation.ObjectFrame.Meta;
    using Siemens.Automation.DomainModel;
    using Siemens.Welrator.HwConfiguration.Basics.Basics;
    using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
    using Siemens.Welrator.Evvaza.Communications._Enums;
    using Siemens.Welrator.Evvaza.Communications._Interfaces;
    using Siemens.Welrator.Evvaza.Communications.UCWizard;
    using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
    using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;

    
    using TypeClass=Siemens.Welrator.Lang.API.TypeSystem.TypeClass;
    using BlockClass=Siemens.Welrator.PlcLanguages.BlockLogic.BlockClass;

    using Siemens.Automation.CommonServices;
    using Siemens.Welrator.PlcLanguages.BlockLogic;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

    using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

    //----------------------------------------------------------------------------
    /// <summary>
    /// This class manages different function for adding (removing) UDT data
    /// blocks to (from) the language editor's connect parameter side. It allows 
    /// you to create data blocks, search for data blocks or check
    /// the validity of a given network address.
    /// </summary>
    internal class WizardBlockService : IDisposable
    {
        #region Fields

        private bool m_Disposed;
        private ITService m_Service;
        private ICoreObject m_CurrentBlockConnectionPoint;
        private IBlockService m_BlockService;
        private IPLCLibraryService m_LibraryService;

        #endregion
        
        //------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        internal WizardBlockService(IWorkingContext workingContext, object service)
            : this(workingContext)
        {
            if (service == null)
            {
                return;
            }

            m_Service = service as ITService;
        }

        private string m_CheckOnRecursionName = string.Empty;

        private readonly byte[] m_CUdtDefaultByteArray = { 0, 0, 0, 0, 0, 0 };

        protected const ushort CUdtDefaultBlockLength = 0x40;

        //------------------------------------------------------------------------
        /// <summary>
        /// Constructor for library service provider
        /// </summary>
        internal WizardBlockService(IWorkingContext workingContext)
        {
            if (workingContext != null)
            {
                m_BlockService = workingContext.DlcManager.Load("PlcLanguages.BlockLogic.BlockService") as IBlockService;
                m_LibraryService = workingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryService;
                m_CurrentBlockConnectionPoint = null;
            }
        }

        /// <summary>
        /// Returns the block service library service
        /// </summary>
        public IPLCLibraryService LibraryService
        {
            get
            {
                return m_LibraryService;
            }
        }

        /// <summary>
        /// Service
        /// </summary>
        internal ITService WizardService
        {
            get
            {
                return m_Service;
            }
        }

        /// <summary>
        /// Returns current interface node
        /// </summary>
        internal static ICoreObject GetInterfaceNode(ITService service, bool isLocal)
        {
            WizardPropertyAdapterHandler handler = service?.EditorSupport?.ConnectorService?.PropertyAdapterHandler;
            if (handler == null)
            {
                return null;
            }

            WizardListElementInterface inf = isLocal ? handler.GetLocalInterface(service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal")) : handler.GetRemoteInterface(service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner"));
            
            if (inf == null)
            {
                return null;
            }

            return inf.Node;
        }

        /// <summary>
        /// Returns current interface module
        /// </summary>
        internal static ICoreObject GetInterfaceModule(ITService service, bool local)
        {
            ICoreObject interfaceNode = GetInterfaceNode(service, local);

            return interfaceNode != null ? service?.Navigation.GetNodeCarrier(interfaceNode) : null;
        }

        /// <summary>
        /// returns true if interface is from cp module
        /// </summary>
        private static bool IsCPInterface(ITService service, bool local)
        {
            ICoreObject interfaceModule = GetInterfaceModule(service, local);
            return interfaceModule != null && WizardUtilities.IsInterfaceCp(interfaceModule);
        }


        /// <summary>
        /// Returns the block with the given name (will search for substitues/isointerfaces automatically)
        /// </summary>
        /// <param name="parent">Parent object</param>
        /// <param name="type">Current language editor block type</param>
        /// <param name="name">Block name</param>
        /// <returns>Block if found otherwise null</returns>
        internal ICoreObject FindBlockByName(ICoreObject parent, BlockClass type, string name)
        {
            return ((IBlockLookupLegacy)m_BlockService).FindBlockByName(parent, type, name);
        }

        /// <summary>
        /// This method checks whether the name of the new 
        /// IEC UDT data block, which is an instance data block that the user created with
        /// the connection properties dialog, is currently used.
        /// If 'name' is currently used, the hint 'already used' will be shown.
        /// </summary>
        /// <param name="target">an IEC target (cpu/isointerface)</param>
        /// <returns>returns a valid UDT name</returns>
        internal string CreateUdtDbName(ICoreObject target)
        {
            if (target == null)
            {
                return string.Empty;
            }

            bool isLocal = target.Equals(m_Service.EditorSupport.DataContainer.LocalTarget);

            ICoreAttributes attr = (ICoreAttributes)((ICoreObject)target).GetAttributeSet(typeof(ICoreAttributes));
            
            if (attr == null)
                return string.Empty;

            StringBuilder builder = new StringBuilder();
            
            string targetName = attr.Name;
            if (char.IsDigit(targetName, 0))
            {
                builder.Append("_");
            }

            builder.Append(targetName);

            string myType = m_Service.EditorSupport.SupportClassComment;
            if (!string.IsNullOrEmpty(myType))
            {
                switch (myType)
                {
                    case "TSEND_C":
                        builder.Append(isLocal ? "_Send_DB" : "_Receive_DB");
                        break;

                    case "TRCV_C":
                        builder.Append(isLocal ? "_Receive_DB" : "_Send_DB");
                        break;

                    default:
                        builder.Append("_Connection_DB");
                        break;
                }
            }
            else
            {
                builder.Append("_Connection_DB");
            }

            return ((IBlockFactoryLegacy)m_BlockService).GetUniqueName(target, builder.ToString());
        }


        internal bool IsBlockNameUsable(
            string name)
        {
            // A name equal to the one being created in CreateAndCopyUdt is refused; this stops
            // validation re-entering while the copy command runs.
            if (string.IsNullOrEmpty(name) || m_CheckOnRecursionName == name)
            {
                return false;
            }

            ICoreObject target = Service.EditorSupport.DataContainer.LocalTarget;
            if (target == null)
            {
                return false;
            }

            ICoreObject block = ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Unspecific, name);

            // A name not found as any block counts as usable, because a new data block can be
            // created with it.
            if (block == null)
            {
                return true;
            }

            IDataBlock dataBlock = IecplUtilities.GetBusinessLogicBlock(block) as IDataBlock;
            if (dataBlock == null)
            {
                return false;
            }

            bool targetSupportsSafety = WizardUtilities.CpuSupportsTypeSafeDBs(target);

            // These rules match those in TryToGetUdt and HasBlockTconRightStructure: 1200-class
            // without type-safe data blocks needs an instance data block, type-safe targets accept
            // global or instance, all others need a technology-object global data block.
            if (WizardUtilities.IsCpuTypeBase1200(target) && !targetSupportsSafety)
            {
                if (dataBlock.DatablockType.Type != Siemens.Welrator.Lang.Model.Blocks.DatablockType.Instance)
                {
                    return false;
                }
            }
            else if (targetSupportsSafety)
            {
                if (dataBlock.DatablockType.Type != DatablockType.Global)
	            {
                    if (dataBlock.DatablockType.Type != DatablockType.Instance)
	                {
                        return false;
                    }
	            }
            }
            else
            {
                if (dataBlock.DatablockType.Type != DatablockType.GlobalTOObject)
                {
                    return false;
                }
            }

            return true;
        }
        

        /// <summary>
        /// Searches for a UDT data block with a given name and cpu (isointerface)
        /// </summary>
        /// <returns>The found data block if it exists or null</returns>
        internal ICoreObject TryToGetUdt(ICoreObject target, string name)
        {
            bool invalidBlock;
            return TryToGetUdt(target, name, out invalidBlock);
        }

        /// <summary>
        /// Searches for a UDT data block with a given name and cpu (isointerface)
        /// </summary>
        /// <param name="target">Current cpu (isointerface)</param>
        /// <param name="name">Name of the data block to search for</param>
        /// <param name="invalidBlock">[out] True if an invalid block is found</param>
        /// <returns>The found data block if it exists; else null</returns>
        internal ICoreObject TryToGetUdt(ICoreObject target, string name, out bool invalidBlock)
        {
            invalidBlock = false;

            // remove any formatting around the block name
            name = WizardStringUtilities.StripConnectParameterFormatting(name);
            if (name == null || target == null)
            {
                return null;
            }

            ICoreObject block = FindBlockByName(target, BlockClass.DataBlock, name);
            if (block == null)
            {
                // find block with the name alias.udt,demo.udt and so on
                string dbName = WizardBlockUtilities.GetDBNameForAnyPointer(this, target, name);
                if (!string.IsNullOrEmpty(dbName))
                {
                    block = FindBlockByName(target, BlockClass.DataBlock, dbName);
                }

                if (block == null)
                {
                    return null;
                }
            }

            IDataBlock dataBlock = IecplUtilities.GetBusinessLogicBlock(block) as IDataBlock;
            if (dataBlock == null)
            {
                return null;
            }

            //according to WCAT-3610 look e.g. at WCat 3.2.1.11,1.12,1.13,1.19,1.20 
            //target can be udt Db (simple), static instance db Db (old), static db with type safety, 
            //non typesafe target /  static OR non typesafe target / static instance OR typesafe target / typsafe static 
            //any combinations of udt,sys,typesafe, ... (predefined / user defined)

            bool targetSupportsSafety = WizardUtilities.CpuSupportsTypeSafeDBs(target);

            //non typesafe target - udt db
            if (WizardUtilities.IsCpuTypeBase1200(target) && !targetSupportsSafety)
            {
                // 1200-class targets without type-safe data blocks only accept instance data
                // blocks.
                if ((dataBlock.DatablockType.Type != DatablockType.Instance))
                {
                    invalidBlock = true;
                    return null;
                }
            }
            else if (targetSupportsSafety)
                //typesafe target  - static
            {
                // Type-safe targets accept either global or instance data blocks.
                if ((dataBlock.DatablockType.Type != DatablockType.Global))
                {
                    if ((dataBlock.DatablockType.Type != DatablockType.Instance))
                    {
                        invalidBlock = true;
                        return null;
                    }
                }
            }
            else
            {
                // All other targets need a technology-object global data block whose subtype
                // contains DB.TO.COMM.
                if ((dataBlock.DatablockType.Type != DatablockType.GlobalTOObject) ||
                    (!WizardUtilities.GetSubTypeAsString(dataBlock.CoreObject).Contains("DB.TO.COMM.")))
                {
                    invalidBlock = true;
                    return null;
                }
            }


            return dataBlock.CoreObject;
        }

        /// <summary>
        /// Searches for a data block with a given symbolic name and cpu (isointerface)
        /// </summary>
        /// <param name="target">Cpu (isointerface)</param>
        /// <param name="symbolicName">Symbolic name of the data block to search for</param>
        /// <returns>The found data block if it exists; else null</returns>
        internal ICoreObject TryToGetBlockBySymbolicName(ICoreObject target, string symbolicName)
        {
            if (symbolicName == null || target == null)
            {
                return null;
            }

            // Block symbols are stored in upper case, so the name is upper-cased with the
            // invariant culture before lookup.
            symbolicName = symbolicName.ToUpper(CultureInfo.InvariantCulture);   // block symbolne always uppercase

            return ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Unspecific, symbolicName);
        }

        /// <summary>
        /// Searches for a data block with a given absolute name and cpu (isointerface)
        /// </summary>
        /// <param name="target">Cpu (isointerface)</param>
        /// <param name="absoluteName">absolute name of the data block to search for, e.g. "DB123"</param>
        /// <returns>The found data block if it exists; else null</returns>
        internal ICoreObject TryToGetBlockByAbsoluteName(
            ICoreObject target,
            string absoluteName)
        {
            if (absoluteName == null || target == null)
            {
                return null;
            }

            absoluteName = absoluteName.ToUpperInvariant();   // block symbolne always uppercase

            // Names not starting with DB are not absolute block addresses, so no address search
            // runs.
            if (!absoluteName.StartsWith("DB", StringComparison.InvariantCulture))
            {
                // to improve performance and the user experience return null if user is not intending to use absolute addressing
                return null;
            }

            ICoreObject[] relevantBlocks = BlockLookupUtil.FindBlockByAddress(m_BlockService, target, absoluteName);

            // When several blocks share the address, the first one found is returned.
            return (relevantBlocks == null || relevantBlocks.Length == 0) ? null : relevantBlocks[0];
        }

        /// <summary>
        /// Checks whether the given symbolic name is a valid block name
        /// </summary>
        /// <param name="name">Name to be checked</param>
        /// <returns>True if it is a valid name</returns>
        internal static bool IsValidSymbolicName(string name)
        {
            // Names starting with a block prefix in any letter case are refused, because they
            // would be read as absolute addresses.
            return !string.IsNullOrEmpty(name) &&
                   !name.StartsWith("DB", StringComparison.InvariantCultureIgnoreCase) &&
                   !name.StartsWith("OB", StringComparison.InvariantCultureIgnoreCase) &&
                   !name.StartsWith("FB", StringComparison.InvariantCultureIgnoreCase) &&
                   !name.StartsWith("FC", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the instance database for given target and instance type
        /// </summary>
        /// <returns></returns>
        private ICoreObject GetInstanceDB(
            ICoreObject target,
            string instanceDbType)
        {
            if (target == null)
            {
                return null;
            }

            ICoreObject result;

            if (WizardUtilities.CpuSupportsTypeSafeDBs(target))
            {
                // An empty type on type-safe targets means the TCON_IP_v4 instance type.
                result = string.IsNullOrEmpty(instanceDbType)
                                  ? ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Instance, "TCON_IP_v4")
                                  : ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Instance, instanceDbType);
            }
            else
            {
                // instanceDbType must not be null on this branch; Length is read without a null
                // check.
                if (instanceDbType.Length == 0)
                {
                    // Without a given type, 1200-class targets search the TCON_Param instance type
                    // and all others the TCON_Par UDT.
                    result = WizardUtilities.IsCpuTypeBase1200(target)
                                    ? ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Instance, "TCON_Param")
                                    : ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Udt, "TCON_Par");
                }
                else
                {
                    result = WizardUtilities.IsCpuTypeBase1200(target)
                                    ? ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Instance, instanceDbType)
                                    : ((IBlockLookupLegacy)m_BlockService).FindBlockByName(target, BlockClass.Udt, instanceDbType);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks for supported structure
        /// </summary>
        internal static bool IsBlockStructureSupported(
            ICoreObject block)
        {
            if (block == null || block.IsDeleted)
            {
                return false;
            }

            // Only blocks whose subtype marks them as communication data blocks are examined
            // further.
            if (!WizardUtilities.GetSubTypeAsString(block).Contains("DB.TO.COMM."))
            {
                return false;
            }

            IDataBlock businessLogicBlock = IecplUtilities.GetBusinessLogicBlock(block) as IDataBlock;
            if (businessLogicBlock == null)
            {
                return false;
            }

            IMemberStructuralView memberView = BlockInterfaceUtility.GetBlockInterfaceService<IMemberStructuralView>(block);
            if (memberView == null)
            {
                return false;
            }

            DatablockTypeStructure dataTypeStructure = businessLogicBlock.DatablockType;
            switch(dataTypeStructure.Type)
            {
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.Global:

                {
                    // udt level
                    if (memberView.ChildrenCount != 1)
                    { 
                        return false;
                    }

                    IMemberContainer udtLevel = memberView.Children[0];

                    // sub level
                    if (udtLevel.ChildrenCount != 2)
                    {
                        return false;
                    }
    
                    // conn level
                    IMember connectionPointData = udtLevel.Children[0];

                    if (connectionPointData.TypeName != "TCON_Configured" && connectionPointData.TypeName != "TCON_IP_v4")
                    {
                        return false;
                    }

                    if (udtLevel.Children[1].TypeName != "TADDR_Param")
                    {
                        return false;
                    }

                    // assure the type definition is correct
                    int id;
                    // The third child of the connection data is the id used to check the type
                    // definition; it must be 19 for TCON_IP_v4 and 254 for TCON_Configured.
                    string connectionId = connectionPointData.Children[2].DisplayValue;
                    // If the id text cannot be parsed, id keeps the value the helper leaves in it
                    // and the check below decides.
                    WizardStringUtilities.IECPLNumberToInt(connectionId, out id);
                    if (id != (connectionPointData.TypeName == "TCON_IP_v4" ? 19 : 254))
                    {
                        return false;
                    }

                    break;
                }

                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.GlobalTOObject:
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.Instance:
                {
                    // udt level
                    if (memberView.ChildrenCount != 1)
                    { 
                        return false;
                    }
                    IMemberContainer udtLevel = memberView.Children[0];

                    // conn level
                    if (businessLogicBlock.DatablockType.OfType.Name == "TCON_Configured")
                    {
                        int id;
                        WizardStringUtilities.IECPLNumberToInt(udtLevel.Children[2].DisplayValue, out id);
                        if (id != 254)
                        {
                            return false;
                        }
                    }

                    string dbType = WizardBlockUtilities.GetDbType(block);

                    // A block whose data block type cannot be worked out is not supported.
                    if (dbType.Equals("Unknown")) return false;
                }
                break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks for supported structure
        /// </summary>
        internal static bool HasBlockTconRightStructure(
            ICoreObject blockTarget, ICoreObject block)
        {
            if (block == null || blockTarget == null)
            {
                return false;
            }

            IDataBlock businessLogicBlock = IecplUtilities.GetBusinessLogicBlock(block) as IDataBlock;
            if (businessLogicBlock == null)
            {
                return false;
            }

            bool targetSupportsSafety = WizardUtilities.CpuSupportsTypeSafeDBs(blockTarget);
            if (WizardUtilities.IsCpuTypeBase1200(blockTarget) && !targetSupportsSafety)
            {
                // On 1200-class targets without type-safe data blocks only instance data blocks
                // have the right structure.
                return (businessLogicBlock.DatablockType.Type == DatablockType.Instance);
            }
            else if (!targetSupportsSafety)
            {
                return (businessLogicBlock.DatablockType.Type == DatablockType.GlobalTOObject);
            }
            else
            {
                if (businessLogicBlock.DatablockType.Type == DatablockType.Global)
                    return true;
                        
                return (businessLogicBlock.DatablockType.Type == DatablockType.Instance);
            }
        }
        /// <summary>
        /// get the possible Udt instance database (the predecssor db from instance database)
        /// </summary>
        /// <param name="target">the target cpu (not null)</param>
        /// <param name="instanceDBType">the type of the instance Db e.g. UDT_INSTANCE_DB</param>
        /// <returns>an object with list of dataBlock</returns>
        internal ICoreObjectCollection GetUdtInstanceDbs(ICoreObject target, string instanceDBType)
        {
            // target must not be null; anything that is not a controller target yields null and
            // not an empty collection.
            if (!target.IsTypeOf(ControllerTargetData.FullName))
                return null;//not a valid cpu


            // if it is a global data block, just search the non linked DBs
            string settings;
            ICoreObject instanceDb = null;
            // Global_DB searches for shared data blocks without a master; other types search for
            // blocks generated from the matching instance type and need that type to exist.
            if (instanceDBType == "Global_DB")
            {
                settings = "USING Siemens.Automation.ObjectFrame " +
                   "USING Siemens.Automation.DomainModel " +
                   "USING Siemens.Welrator.Lang.Model.Blocks " +
                   "SELECT datablock.OBJECTS " +
                   "FROM OBJECTS (DERIVED(" + ControllerTargetData.FullName + ")) target, " +
                   "target->SWObjectsBelongingToMe<DataBlockData> datablock " +
                   "WHERE datablock.IGeneralDataBlockSourceData.Type = Enum(DatablockType.SharedDB)";   // only global udt dbs
            }
            else
            {
                settings = "USING Siemens.Automation.ObjectFrame " +
                   "USING Siemens.Automation.DomainModel " +
                   "USING Siemens.Welrator.Lang.Model.Blocks " +
                   "SELECT datablock.OBJECTS " +
                   "FROM OBJECTS (DERIVED(" + ControllerTargetData.FullName + ")) target, " +
                   "target->SWObjectsBelongingToMe<DataBlockData> datablock " +
                   "WHERE ISLINKED(datablock, GeneratedFromMaster, $udtInstance)";

                instanceDb = GetInstanceDB(target, instanceDBType);
                if (instanceDb == null)
                {
                    return null;
                }
            }

            //create the new query and define all instances of given instanceDB
            IQueryExpression query = target.Context.CreateQuery(settings);
            if (instanceDb != null)
            {
                // The parameter is bound only for the linked query, since only that query text has
                // $udtInstance.
                query.Parameters["udtInstance"].Value = instanceDb;
            }

            query.StartObjects = new List<ICoreObject> { target };
            return target.Context.GetCoreObjectCollection(query, CollectionFlag.None);
        }

        /// <summary>
        /// returns the station address length according to connection mode
        /// </summary>
        internal byte GetStationAddressLen(bool isLocal)
        {
            // 1200-class targets always use address length 0.
            if (WizardUtilities.IsCpuTypeBase1200(isLocal ? m_Service.EditorSupport.DataContainer.LocalTarget : m_Service.RemoteTarget.Target) == true)
                return 0; // user program connection always 0
                
            if (!IsCPInterface(m_Service, isLocal))
                return 0; // pn is always 0
                
            // Lengths: 0 for user program connections and PN interfaces, 1 for a CP.
            return 1; // cp stationaddress len is always 1 byte
        }

        /// <summary>
        /// returns the station address according to connection mode as byte array
        /// </summary>
        internal byte[] GetStationAddress(bool isLocal)
        {
            if (isLocal)
            {
                if (WizardUtilities.IsCpuTypeBase1200(m_Service.EditorSupport.DataContainer.LocalTarget))
                    return m_CUdtDefaultByteArray;
            }
            else
            {
                if (WizardUtilities.IsCpuTypeBase1200(m_Service.RemoteTarget.Target))
                    return m_CUdtDefaultByteArray;
            }

            ICoreObject interfaceModule = GetInterfaceModule(Service, isLocal);
            if (interfaceModule == null)
            {
                return m_CUdtDefaultByteArray;
            }

            if (!WizardUtilities.IsInterfaceCp(interfaceModule))
            {
                return m_CUdtDefaultByteArray; // no cp? => all addresses 0
            }

            // For a CP only the first byte carries the rack slot; the other five stay 0.
            byte slot = m_Service.Utilities.GetRackSlot(interfaceModule);
            return new byte[]
                       {
                           slot,
                           0,
                           0,
                           0,
                           0,
                           0
                       };
        }

        /// <summary>
        /// Initializes mini connection table connection point (if any)
        /// </summary>
        internal void SetMiniConnTableConnectionPoint(IConnInfo connTableConnection)
        {
            if (connTableConnection == null)
            {
                return;
            }

            IWizardPropertyAdapterBase propertyAdapter = m_Service.BasePropertyContainer["TechFunc.CONNECT"] as IWizardPropertyAdapterBase;
            if (propertyAdapter == null)
            {
                return;
            }

            // The local connection point of the connection table entry becomes the local storage
            // of the CONNECT property.
            WizardListElementStorage storage = new WizardListElementStorageConnPoint(null, connTableConnection.LocalConnPoint.CoreObject);
            m_Service.EditorSupport.PropertyAdapterHandlerDecorator.SetLocalStorage(propertyAdapter, storage);
        }
        /// <summary>
        /// current activ service
        /// </summary>
        internal ITService Service
        {
            get
            {
                return m_Service;
            }
        }

        /// <summary>
        /// Returns the current connection point (if editor repair mode is active)
        /// </summary>
        internal ICoreObject GetCurrentConnectionPoint()
        {
            return m_CurrentBlockConnectionPoint;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Returns the folder for a new local UDT DB
        /// </summary>
        /// <param name="target">PLC object</param>
        /// <returns>Parent object of data block</returns>
        public ICoreObject FolderForLocalDB(ICoreObject target)
        {
            ICoreObject folder;
            bool isMultiInstanceDb = false;
                     
            // WCAT-3759, look in all properties whether EnvironmentInstDb has value
            ICoreObject multiInstDb = m_Service.PropertyPageSupport.EnvironmentInstDb;
            
            // WCAT-4342:      
            // when using the handler class then all properties are correctly set
            // to give the wizard a chance to get a instDB when not using handler class
            // try to get the multiinstDB manually
            if (multiInstDb == null)
            {
                // to prevent recursive block searching only use multiinstDb if available
                multiInstDb = WizardUtilities.GetMultiInstanceDb(m_Service.PropertyPageSupport);

                // remember the instbase was artifically searched, and not existing as property.
                if (multiInstDb != null)
                {
                    isMultiInstanceDb = true;
                }
            }

            if (multiInstDb != null)
            {
                folder = multiInstDb.GetParent();
                IObjectTypeInfo objTypeInfo = null;

                if (folder != null)
                {
                    objTypeInfo = folder.GetObjectType();
                }

                // A data block found through a property, or one whose parent is missing or is a
                // plain folder, keeps its own parent folder; otherwise the target folder is
                // preferred.
                if (!isMultiInstanceDb || (objTypeInfo == null) || (objTypeInfo.Id == FolderData.TypeId))
                {
                    return folder;
                }

                ICoreObject tmpFolder = Service.Utilities.FolderForDBbyTarget(target);

                // If no target folder is found, the parent of the multi-instance data block is
                // kept.
                if (tmpFolder != null)
                {
                    folder = tmpFolder;
                }
            }
            else
            {
                // there's no instance DB, so we create a UDT DB
                // search for a folder for new UDTs
                folder = Service.Utilities.FolderForDBbyTarget(target);
            }

            return folder;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// This method creates a new UDT data block, copies the UDT from the library to it
        /// </summary>
        /// <param name="target">Current plc </param>
        /// <param name="folder">Folder to insert the datablocks</param>
        /// <param name="libElement">Library element</param>        
        /// <param name="name">Name of the new data block</param>
        /// <returns>A reference to the new data block</returns>
        public ICoreObject CreateAndCopyUdt(ICoreObject target,
                                            ICoreObject folder,
                                            IPLCLibraryElement libElement,
                                            string name)
        {
            if (target == null || folder == null || name == null || libElement == null)
            {
                return null;
            }            

            // folder and name are only checked here; the copy uses the library element and target
            // alone.
            return m_LibraryService.CopyPlcLibraryObjectToProject(libElement, target, false);
        }
        /// <summary>
        /// gets the libraryelement for given connectionType
        /// </summary>
        internal IPLCLibraryElement GetLibElementForConnType(WizardConnectionType connType, ICoreObject target, LibraryElementNamespace libraryNamespace)
        {
            // Library elements are chosen by connection type only on type-safe targets; others get
            // null.
            if (!WizardUtilities.CpuSupportsTypeSafeDBs(target))
                return null;//currently only valid for typesafety system

            switch (connType)
            {
            case WizardConnectionType.TCP:
            case WizardConnectionType.UDP:
                return m_LibraryService.FindPlcLibraryElement("TCON_IP_v4", target, libraryNamespace);

            case WizardConnectionType.ISOonTCP:
                return m_LibraryService.FindPlcLibraryElement("TCON_IP_RFC", target, libraryNamespace);

            case WizardConnectionType.Unknown:
            case WizardConnectionType.ISO:
            default:
                return null;
            }//switch
        }

        /// <summary>
        /// finds the lib element for typesafe typemachine
        /// </summary>
        /// <param name="target">the current target</param>
        /// <param name="libraryNamespace">the library namespace (all ..)</param>
        /// <returns>null if not found, otherwise the lib element</returns>
        internal IPLCLibraryElement Find1500LibElement(ICoreObject target, LibraryElementNamespace libraryNamespace)
            {
                if (target == null)
                    return null;//cannot find a valid target

                IPLCLibraryElement libElem = null;

                // With a local data object, ISOonTCP selects TCON_IP_RFC and every other type
                // selects TCON_IP_v4.
                if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
                {
                    // restriction: special udts can not be found here since in system context
                    // connection type is never detectable

                    WizardConnectionType connType = Service.EditorSupport.DataContainer.ConnectionType;

                    string type =  (connType == WizardConnectionType.ISOonTCP) ? 
                        "TCON_IP_RFC" : "TCON_IP_v4";
                

                    libElem = LibraryService.FindPlcLibraryElement(type, target, libraryNamespace);
                
                    return libElem;
                }
            
                WizardConnectorServiceBase connServ = Service.EditorSupport.ConnectorService;
                if (connServ != null)
                {
                    WizardPropertyAdapterHandler handler = connServ.PropertyAdapterHandler;
                    // handler must not be null here; it is used without a check.
                    if (handler.AdapterSelectedConnType != WizardConnectionType.Unknown)
                    {
                        libElem = GetLibElementForConnType(handler.AdapterSelectedConnType, target, libraryNamespace);
                    }
                }

                if (libElem != null)
                    return libElem;

                // Fallback order when the type is unknown: TCON_IP_v4, then TCON_IP_RFC, then
                // TCON_Param.
                libElem = LibraryService.FindPlcLibraryElement("TCON_IP_v4", target, libraryNamespace) ??
                          LibraryService.FindPlcLibraryElement("TCON_IP_RFC", target, libraryNamespace) ??
                          LibraryService.FindPlcLibraryElement("TCON_Param", target, libraryNamespace);

                return libElem;
        }      

        /// <summary>
        /// This method creates a new UDT-based data block and copies the UDT from the library to it
        /// </summary>
        /// <param name="target">current interface (not null)</param>
        /// <param name="folder">folder for saving the Db (not null)</param>
        /// <param name="name">name of the instance Db (not null)</param>
        /// <param name="specialDbType">type of the Db (TCON_IP_v4 etc) empty if used UDT Db, else the instance db type</param>
        /// <returns>A reference to the new data block, or null in case of no changes</returns>
        internal ICoreObject CreateAndCopyUdt(ICoreObject target,
                                                     ICoreObject folder,
                                                     string name,
                                                     string specialDbType)
        {
            if (target == null || folder == null || name == null || m_LibraryService == null)
            {
                return null;
            }
            
            IPLCLibraryElement libElement;
            // specialDbType must not be null; Length is read before any null check.
            if (specialDbType.Length != 0)
            {
                // GLOBAL creates an empty global data block, adds its members and returns; no
                // library copy happens.
                if (string.Equals(specialDbType, "GLOBAL", StringComparison.InvariantCulture))
                {
                    // no valid, library element! create a empty db instead
                    ICoreObject tmp = m_Service.Utilities.CreateGlobalDbCommand(m_Service, target, m_BlockService, name);

                    CreateMemberForGlobalDb(tmp);
                    m_Service.Utilities.SetDbSubtype(tmp);

                    return tmp;
                }
                else
                libElement = m_LibraryService.FindPlcLibraryElement(specialDbType, target, LibraryElementNamespace.None);
            }
            else
            {
                libElement = WizardUtilities.CpuSupportsTypeSafeDBs(target) ? 
                    Find1500LibElement(target, LibraryElementNamespace.None) :
                    m_LibraryService.FindPlcLibraryElement(WizardUtilities.IsCpuTypeBase1200(target) ? "TCON_Param" : "TCON_Par", target, LibraryElementNamespace.None);
            }

            if (libElement == null)
            {
                return null;
            }

            //run the command through the command process in order to allow block and document repair to work. This ensures
            //that the requested object gets saved to disk if the user is prompted to save on demand.
            ICoreObject udtResult = null;
            ICommandProcessor commandProcessor = m_Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            if (commandProcessor != null)
            {
                // The name is stored for the run of the copy command so that IsBlockNameUsable
                // refuses it; it is cleared after the command ends.
                m_CheckOnRecursionName = name;                               
                ICommand cmd = commandProcessor.CreateCommand("Wizard.CopyLibraryObjectToProject");
                cmd.Arguments.Add("Folder", folder);
                cmd.Arguments.Add("Target", target);
                cmd.Arguments.Add("Name", name);
                cmd.Arguments.Add("LibElement", libElement);
                cmd.Arguments.Add("Service", m_Service);
                cmd.Arguments.Add("RequiresInputValidation", false);
                // do not forget to set the following property, it is important.
                cmd.CommandTarget = m_Service.ConnectorService;

                if (commandProcessor.Execute(cmd).CommandResult.ReturnCode == CommandReturnCodes.Success)
                {                    
                    // The copy command hands back its result through the udtResult argument.
                    udtResult = cmd.Arguments["udtResult"] as ICoreObject;
                }
                
                m_CheckOnRecursionName = String.Empty;
            }

            // find next free dbnumber
            int nextFreeNumber = -1;
            // Only classic systems need an explicit data block number; others pass -1.
            if (WizardUtilities.IsSystemClassic(target))
            {
                nextFreeNumber = ((IBlockFactoryLegacy)m_BlockService).GetNextFreeBlockNumber(target, BlockClass.DataBlock, 1); 
            }
            
            
            //run the command through the command process in order to allow block and document repair to work. This ensures
            //that the requested object gets saved to disk if the user is prompted to save on demand.
            IDataBlock dataBlock = null;
            if (commandProcessor != null)
            {
                // This branch cannot be reached with GLOBAL, because that type returns earlier.
                if (string.Equals(specialDbType, "GLOBAL", StringComparison.InvariantCulture))
                {
                    udtResult = null;
                }

                ICommand cmd = commandProcessor.CreateCommand("Wizard.CreateDatablock");
                cmd.Arguments.Add("BlockService", m_BlockService);
                cmd.Arguments.Add("Folder", folder);
                cmd.Arguments.Add("Name", name);
                cmd.Arguments.Add("NextNumber", nextFreeNumber);
                cmd.Arguments.Add("Udt", udtResult);
                cmd.Arguments.Add("RequiresInputValidation", false);
                cmd.CommandTarget = m_Service.ConnectorService;

                if (commandProcessor.Execute(cmd).CommandResult.ReturnCode == CommandReturnCodes.Success)
                {
                    dataBlock = cmd.Arguments["IDataBlock"] as IDataBlock;
                }
            }

            // Null when the command processor could not be loaded or either command failed.
            if (dataBlock == null)
            {
                return null;
            }

            // The subtype must be set after creation so the block is later recognised as a
            // communication data block.
            m_Service.Utilities.SetDbSubtype(dataBlock.CoreObject);

            return dataBlock.CoreObject;
        }
        /// <summary>
        /// Returns null in native where instantiation of local and remote UDT data blocks does not make sense.
        /// </summary>
        public virtual ICoreObject CreateRemoteUdtDb()
        {
            return null;
        }

        /// <summary>
        /// Creates the local connection data block for the given connection type.
        /// </summary>
        internal ICoreObject CreateLocalUdtDb(string name, WizardConnectionType connType)
        {            
            ICoreObject target = m_Service.EditorSupport.DataContainer.LocalTarget;           
            string dbType = WizardUtilities.GetConnDbTypeForProtocol(m_Service, connType);

            ICoreObject folder = FolderForLocalDB(target);
            // An empty type makes CreateAndCopyUdt pick the library element from the target kind.
            return CreateAndCopyUdt(target, folder, name, (dbType.Length == 0) ? string.Empty : dbType);
        }

        /// <summary>
        /// Uses the local connection data block with the given name if it exists,
        /// otherwise creates it.
        /// </summary>
        internal ICoreObject CreateLocalUdtDb(string name, string specialDbType)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // if there is an udt db with the given name, then insert the connect parameters of the udt 
            // into the dialog
            ICoreObject target = m_Service.EditorSupport.DataContainer.LocalTarget;                        
            ICoreObject udt = TryToGetUdt(target, name);
            
            // An existing valid block is reused and loaded into the dialog rather than a new one
            // created.
            if (udt != null)
            {
                m_Service.InitLocalDataObject(udt);
            }
            else
            {
                if (specialDbType == null)
                {
                    throw new ArgumentNullException("specialDbType");
                }

                ICoreObject folder = FolderForLocalDB(target);
                // A new block is returned at once; the remote refresh below runs only when an
                // existing block is reused.
                return CreateAndCopyUdt(target, folder, name, (specialDbType.Length == 0) ? string.Empty : specialDbType);
            }

            UpdateRemoteDataObjectValues();

            return m_Service.LocalUdt;
        }

        /// <summary>
        /// Uses the remote connection data block with the given name if it exists,
        /// otherwise creates it.
        /// </summary>
        internal virtual ICoreObject CreateRemoteUdtDb(string name)
        {
            return CreateRemoteUdtDb(name, String.Empty);
        }

        /// <summary>
        /// Uses the remote connection data block with the given name if it exists,
        /// otherwise creates it with the given type.
        /// </summary>
        internal ICoreObject CreateRemoteUdtDb(string name, string specialDBType)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            ICoreObject target = m_Service.RemoteTarget.Target;

            // directly connected? There is no remote udt!
            if (target == null)
            {
                return null;
            }

            ICoreObject udt = TryToGetUdt(target, name);            
            if (udt != null)
            {
                m_Service.InitRemoteDataObject(udt);
            }
            else
            {
                // no udt exist at folder yet... create it
                ICoreObject folder = m_Service.Utilities.FolderForDBbyTarget(target);

                // Without a folder for the remote target nothing is created.
                if (folder != null)
                {
                    return CreateAndCopyUdt(target, folder, name, specialDBType);
                }
                else
                {
                    return null;
                }
            }

            UpdateRemoteDataObjectValues();
            
            return m_Service.RemoteUdt;
        }

        /// <summary>
        /// Switches the remote data object to the connection data block named by the given list element.
        /// </summary>
        internal ICoreObject ChangeRemoteUdtDb(WizardListElementStorage listElement)
        {
            if (listElement == null)
            {
                return null;
            }

            ICoreObject target = m_Service.RemoteTarget.Target;

            // directly connected? There is no remote udt!
            if (target == null)
            {
                return null;
            }

            // The list element's text is used as the block name.
            ICoreObject udt = TryToGetUdt(target, listElement.ToString());
            if (udt == null)
            {
                return null;
            }

            m_Service.InitRemoteDataObject(udt);
            UpdateRemoteDataObjectValues();

            return m_Service.RemoteUdt;
        }

        /// <summary>
        /// Compares two arrays
        /// </summary>
        internal bool CompareRemStaddr(byte[] value01, byte[] value02)
        {
            if (value01 == null || value02 == null)
            {
                return false;
            }

            int iLength01 = value01.Length;
            int iLength02 = value02.Length;

            // Arrays of different length are never equal; two nulls also compare unequal.
            if (iLength01 != iLength02)
            {
                return false;
            }

            for (int n = 0; n < iLength01; n++)
            {
                if (value01[n] != value02[n])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// update remote data object values, required after read and write operations!
        /// </summary>
        public virtual void UpdateRemoteDataObjectValues()
        {
        }

        /// <summary>
        /// install event handler for cpu deletion
        /// </summary>
        /// <param name="plc">source to add ObjectDeletedEvent handler</param>
        internal void InstallPlcEventHandler(ICoreObject plc)
        {
            if (plc == null)
            {
                return;
            }

            ((ICoreObjectEvents)plc).ObjectDeletedEvent += PlcDeletedEvent;                
        }

        /// <summary>
        /// remove event handler for cpu deletion
        /// </summary>
        /// <param name="plc">source to remove ObjectDeletedEvent handler</param>
        internal void RemovePlcEventHandler(ICoreObject plc)
        {
            if (plc == null)
            {
                return;
            }

            ((ICoreObjectEvents)plc).ObjectDeletedEvent -= PlcDeletedEvent;            
        }
        /// <summary>
        /// Even a target (cpu/interface) is removed
        /// </summary>
        internal virtual void PlcDeletedEvent(object sender, CoreObjectEventArgs e)
        {
            ICoreObject plc = sender as ICoreObject;
            if (plc == null || m_Service == null)
            {
                return;
            }

            // The service is reset before the handler is removed so the deleted target is cleared
            // out of the wizard state.
            m_Service.ResetService(plc, false);
            RemovePlcEventHandler(plc);
        }
        /// <summary>
        /// Installs the event handler for block deleting.
        /// </summary>
        internal void InstallBlockEventHandler(ICoreObject target)
        {
            if (target == null)
            {
                return;
            }
            if (m_BlockService == null)
            {
                return;
            }

            // Handlers are removed first so that a repeated install does not register them twice.
            RemoveBlockEventHandler(target);

            // Add BlockDeleteHandler for this target
            ((IBlockEventsLegacy)m_BlockService).AddBlockDeletedHandler(target, BlockClass.Unspecific, new BlockDeletedEventHandler(OnBlockDeleted));

            // Add BlockModifiedHandler for this target
            string[] customFilter = new string[] { "Siemens.Automation.ObjectFrame.ICoreAttributes.Name" };
            ((IBlockEventsLegacy)m_BlockService).AddBlockModifiedHandler(target, BlockClass.Unspecific, new BlockModifiedEventHandler(OnBlockModified), customFilter);
        }
        /// <summary>
        /// removes the block service event handler
        /// </summary>
        internal void RemoveBlockEventHandler(ICoreObject target)
        {
            if (target == null)
            {
                return;
            }
            if (m_BlockService == null)
            {
                return;
            }

            ((IBlockEventsLegacy)m_BlockService).RemoveBlockDeletedHandler(target, BlockClass.Unspecific, new BlockDeletedEventHandler(OnBlockDeleted));
            ((IBlockEventsLegacy)m_BlockService).RemoveBlockModifiedHandler(target, BlockClass.Unspecific, new BlockModifiedEventHandler(OnBlockModified));
        }

        internal virtual void OnBlockModified(object sender, string attributeSet, string attributeName)
        {
            // m_Service is read before its null check, so it must not be null when this handler
            // runs.
            if (m_Service.BasePropertyContainer != null)
            {
                if (m_Service != null)
                {
                    if (m_Service.BasePropertyContainer.Count == 0)
                        return;
                }
            }
     
            IWizardPropertyAdapterBase Obj = m_Service.BasePropertyContainer["TechFunc.CONNECT"] as IWizardPropertyAdapterBase;
            Obj?.Refresh(PropertyChangedReason.Value, false, null);
                        

            IWizardPropertyAdapterBase propertyAdapter2 = m_Service.BasePropertyContainer["TechFunc.StoragePartner"] as IWizardPropertyAdapterBase;
            propertyAdapter2?.Refresh(PropertyChangedReason.Value, false, null);
        }

        internal void OnBlockDeleted(object sender, CoreObjectCollectionEventArgs args)
        {
            ICoreObject coreObj = args?.Object;
            if (coreObj == null)
            {
                return;
            }

            // Events for objects not actually being deleted are ignored.
            if (!coreObj.IsDeleted && !coreObj.IsDeleting)
            {
                return;
            }
            // Deletions reported as created during undo do not reset the wizard.
            if (!args.CreatedDuringUndo)
            {
                if (m_Service == null)
                {
                    return;
                }

                // The connection type is reset before the service so the wizard works it out
                // again.
                m_Service.EditorSupport.DataContainer.ConnectionType = WizardConnectionType.Unknown;
                m_Service.ResetService(coreObj, false);
            }
        }

        /// <summary>
        /// Installs event handlers for local and remote targets and their blocks
        /// </summary>
        internal virtual void InstallEventHandler()
        {
            // m_Service and RemoteTarget must not be null; unlike RemoveEventHandler nothing is
            // checked.
            InstallPlcEventHandler(m_Service.EditorSupport.DataContainer.LocalTarget);
            InstallPlcEventHandler(m_Service.RemoteTarget.Target);
            InstallBlockEventHandler(m_Service.EditorSupport.DataContainer.LocalTarget);
            InstallBlockEventHandler(m_Service.RemoteTarget.Target);
        }
        /// <summary>
        /// Removes event handlers for local and remote targets and their blocks
        /// </summary>
        internal virtual void RemoveEventHandler()
        {
            if (m_Service == null)
            {
                return;
            }
            ICoreObject localTar = m_Service.EditorSupport.DataContainer.LocalTarget;

            ICoreObject remTar = null;

            // NOTE: the remote target can be null in some instances
            if (m_Service.RemoteTarget != null)
            {
                remTar = m_Service.RemoteTarget.Target;
            }

            RemovePlcEventHandler(localTar);
            RemovePlcEventHandler(remTar);

            RemoveBlockEventHandler(localTar);
            RemoveBlockEventHandler(remTar);
        }

        /// <summary>
        /// Determines the default device id for cpu, IM or DP slave
        /// </summary>
        /// <param name="service">The service</param>
        /// <param name="isLocal">Local or remote interface</param>
        /// <returns>DeviceId</returns>
        internal static byte GetDeviceId(ITService service, bool isLocal)
        {
            byte deviceId = 1;

            var target = isLocal ? service.EditorSupport.DataContainer.LocalTarget : service.RemoteTarget.Target;

            var dataObject = isLocal ? service.EditorSupport.DataContainer.DataObjectLocal : service.EditorSupport.DataContainer.DataObjectRemote;

            if ((target == null))
            {
                return 1;
            }

            // Checks run in order: 1200-class, then type-safe configuration, then CP or PN-IO
            // rules; the first one that matches decides the device id.
            if (WizardUtilities.IsCpuTypeBase1200(target))
            {
                // for UDT based TCON systems simply set deviceId = 1 in any cases
                if (!WizardUtilities.CpuSupportsTypeSafeDBs(target) || (dataObject != null && !dataObject.IsTypeSafeDb))
                    // NOTE: for typsafety system check the property if available!!!
                    return 1;
            }

            // typesafe systems automatically use the configuration information, because the interfaceID comes from a configuration value
            // in contrary to the UDT based systems, which uses the configuration information only of no explicit value is set.
            // NOTE: for cp modules just use the configuration information always, so no changes need to be made here!!!
            if (WizardUtilities.CpuSupportsTypeSafeDBs(target))
            {
                if ((dataObject == null || dataObject.IsTypeSafeDb))
                {
                    // The local interface node is used even when isLocal is false, so remote
                    // type-safe data blocks also get the local device id.
                    ICoreObject inf = GetInterfaceNode(service, true);
                    if (inf == null)
                        return 1;

                    IConfigObject conf = service.EvvazaBasicsFacade.GetConfigObject(inf);
                    if (conf == null)
                        return 1;

                    // NodeDeviceId defaults to 0 here, which is non-negative and returns 0; only a
                    // stored negative value falls back to 1.
                    int id = conf.AttributeAccess.GetAnyAttribute<int>("NodeDeviceId", new AttributeAccessCode(), 0);
                    if (id >= 0)
                    {
                        // Only the low byte is kept, e.g. 0x105 becomes 5.
                        return (byte)(id & 0xff);
                    }

                    return 1;
                }
            }

            ICoreObject interfaceModule = GetInterfaceModule(service, isLocal);
            if (IsCPInterface(service, isLocal))
            {
                if (interfaceModule == null)
                {
                    return deviceId;
                }

                // CPs whose interface type starts with S7400.CP. use device id 0; other CPs keep
                // the default of 1.
                if (WizardUtilities.GetInterfaceTypeString(interfaceModule).StartsWith("S7400.CP."))
                {
                    return 0;
                }
            }
            else //then it is PN-IO
            {
                if (WizardUtilities.IsCpuTypeBase300(target))
                {
                    ILeanConfigObject leanConfigObject = service.EvvazaBasicsFacade.GetLeanConfigObject(target);
                    if (leanConfigObject == null)
                    {
                        return deviceId;
                    }

                    const string CpuTypeName = "InvariantTypeName";
                    
                    AttributeAccessCode attributeAccessCode = new AttributeAccessCode();

                    bool isDec = false;

                    // The default text is not empty, so a missing attribute goes on through the
                    // name matching and, with no match, keeps device id 1.
                    string cpuType = ((IConfigObject)leanConfigObject).AttributeAccess.GetAnyAttribute<string>(CpuTypeName, attributeAccessCode, "unknow");

                    if (cpuType.Length == 0)
                    {
                        return deviceId;
                    }

                    // "PN/DP" in the name marks the variant that the shortening below applies to;
                    // CPU 314, 315, 317 and 319 names are reduced to their base name only when it
                    // is present.
                    if (cpuType.Contains("PN/DP"))
                    {
                       isDec = true;
                    }

                    if (cpuType.Contains("CPU 314") && isDec)
                    {
                        cpuType = "CPU 314";
                    }
                    if (cpuType.Contains("CPU 315") && isDec)
                    {
                        cpuType = "CPU 315";
                    }

                    // IM 154-8 modules are handled like a CPU 315 and get device id 2, whether or
                    // not isDec is set.
                    if (cpuType.Contains("IM154-8") || cpuType.Contains("IM 154-8"))
                    {
                        cpuType = "CPU 315"; 
                    }
                    if (cpuType.Contains("IM 151-8"))
                    {
                        cpuType = "IM 151-8";
                    }
                    if (cpuType.Contains("CPU 317") && isDec)
                    {
                        cpuType = "CPU 317";
                    }
                    if (cpuType.Contains("CPU 319") && isDec)
                    {
                        cpuType = "CPU 319";
                    }

                    // Only the reduced names match a case; any other name keeps the default device
                    // id 1.
                    switch (cpuType)
                    {
                        case "IM 151-8":
                            deviceId = 1;
                            break;
                        case "CPU 314":
                        case "CPU 315":
                        case "CPU 317":
                            deviceId = 2;
                            break;
                        case "CPU 319":
                            deviceId = 3;
                            break;
                        default:
                            break;
                    }
                }
                else if (WizardUtilities.IsCpuTypeBase400(target))
                {
                    return 5;
                }
                else if (WizardUtilities.IsCpuTypeBaseWinLc(target))
                {
                    // means: case "WinLC_RTX":

                    ICoreObject coreInf = isLocal ? service.EditorSupport.DataContainer.LocalInterface.Node : service.EditorSupport.DataContainer.RemoteInterface.Node;
                    IConfigObject confObj = service.EvvazaBasicsFacade.GetConfigObject(coreInf);

                    if(confObj != null)
                    {
                    
                        // The stored int is cast to byte, so values above 255 keep only their low
                        // byte.
                        return (byte)confObj.AttributeAccess.GetAnyAttribute<int>("NodeDeviceId", new AttributeAccessCode(), 1);
                    }
                }
            }
            return deviceId;
        }

        /// <summary>
        /// This method returns whether tsap id may be given as int or must
        /// be given as hex.
        /// This is a workaround for the fact, that for connect instructions the tsap ids
        /// must be given as int, for search net functions they must be given as hex.
        /// </summary>
        /// <param name="local">If the system is local or not</param>    
        /// <returns>bool flag</returns>
        internal virtual bool UseTSapAsInt(bool local)
        {
            return false;
        }

        /// <summary>
        /// Determines the local address, which must be of course an address from
        /// an active path from the current CPU to the other CPU
        /// </summary>
        /// <returns>IP address as byte array always with length 6</returns>
        internal virtual byte[] GetLocalInterfaceNodeAddress()
        {
            ICoreObject interfaceNode = WizardNavigation.GetFirstEthernetNode(m_Service.EditorSupport.DataContainer.LocalTarget);
            if (!(interfaceNode != null))
            {
                return new byte[6];
            }
            long ipAddr = 0;
            // The address stays 0 when the IP comes from the user program or is set through
            // another path.
            if (!WizardAddressUtilitiesIp.IpAddrFromUserProgram(interfaceNode))
            {
                ipAddr = WizardAddressUtilitiesIp.GetNodeIpAddress(interfaceNode);
            }
            if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(interfaceNode))
            {
                ipAddr = 0;
            }
            // The result is 6 bytes long even when the address is 0.
            return WizardAddressUtilitiesIp.ConvertToByteArray(ipAddr);

        }
        /// <summary>
        /// Used to calculate the protocol type which is used for the configuration itself
        /// the protocol type may differ from the configuration result.
        /// </summary>
        /// <returns>connection type</returns>
        internal WizardConnectionType DetermineProtocolTypeForConfiguration()
        {
            WizardControllerTargetType targetType = Service.RemoteTarget.TargetType;
            IWizardDataContainer data = Service.EditorSupport.DataContainer;

            // A global local data block always means UDP.
            if (data.DataObjectLocal != null && data.DataObjectLocal.IsGlobalDb)
            {
                return WizardConnectionType.UDP;
            }

            if (targetType == WizardControllerTargetType.Specific)
            {
                WizardConnectionType result;
                if (data.DataObjectLocal != null)
                {
                    result = (WizardConnectionType)data.DataObjectLocal.GetValue("connectiontype");
                    // WCAT-3476: UDT based cpu might detect connection tpye as Unknown, try to determine it in this case
                    if (result == WizardConnectionType.Unknown)
                    {
                        result = Service.ConnectorService.PropertyAdapterHandler.CalculateProtocolTypeFromConfiguration();                        
                    }
                }
                else
                {
                    return GetDefaultConnectionType();                    
                }
                return result;
            }
            // An Unknown target type is treated like Unspecific only once a local data block
            // exists.
            if (targetType == WizardControllerTargetType.Unspecific ||
               (targetType == WizardControllerTargetType.Unknown && Service.LocalUdt != null))
            {
                return GetDefaultConnectionType();
            }
            if (targetType == WizardControllerTargetType.Broadcast || targetType == WizardControllerTargetType.Multicast)
            {
                return WizardConnectionType.UDP;
            }
            return WizardConnectionType.Unknown;
        }

        /// <summary>
        /// Returns the default tsap id (if there is no udt currently existing)
        /// </summary>
        /// <returns>default tsap id for local udt</returns>
        internal virtual string GetDefaultTsapId_Local()
        {
            if (m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
            {
                return m_Service.SettingsService.DefaultTsapId;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns the default tsap id (if there is no udt currently existing)
        /// </summary>
        /// <returns>default tsap id for remote udt</returns>
        internal virtual string GetDefaultTsapId_Remote()
        {
            if (m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
            {
                return m_Service.SettingsService.DefaultTsapId;
            }
            else if (m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific ||
                     (m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Unknown &&
                      m_Service.LocalUdt != null))
            {
                return m_Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget, null);
            }
            else if (m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast ||
                     m_Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
                return m_Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget, null);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns the default connection type
        /// </summary>
        /// <returns>default connection type</returns>
        internal WizardConnectionType GetDefaultConnectionType()
        {            
            // NOTE: for typesafe udts the used db type decides on the protocol type,
            // otherwise tcp is used
            if (Service.EditorSupport.DataContainer.LocalTarget == null ||
                !WizardUtilities.CpuSupportsTypeSafeDBs(Service.EditorSupport.DataContainer.LocalTarget))
            {
                return WizardConnectionType.TCP;
            }

            ICoreObject udt = Service.LocalUdt;

            // the dbtype
            string dbType = WizardBlockUtilities.GetDbType(udt);
            // Only a TCON_IP_RFC block means ISOonTCP; any other or missing type means TCP.
            if (dbType == "TCON_IP_RFC")
            {
                return WizardConnectionType.ISOonTCP;
            }
            else
            {
                return WizardConnectionType.TCP;

            }
        }

        /// <summary>
        /// Returns ipv4 remote address for standard system
        /// </summary>
        internal virtual byte[] GetRemoteStandardAddress()
        {            
            // Non-specific partners have no fixed address, so 6 zero bytes are returned.
            if (m_Service.RemoteTarget.TargetType != WizardControllerTargetType.Specific)
            {
                return new byte[6];
            }
            
            ICoreObject interfaceNode = WizardNavigation.GetFirstEthernetNode(m_Service.RemoteTarget.Target);
            if (!(interfaceNode != null))
            {
                return new byte[6];
            }
            
            long ipAddr = 0;
            if (!WizardAddressUtilitiesIp.IpAddrFromUserProgram(interfaceNode))
            {
                ipAddr = WizardAddressUtilitiesIp.GetNodeIpAddress(interfaceNode);
            }
            if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(interfaceNode))
            {
                ipAddr = 0;
            }
            return WizardAddressUtilitiesIp.ConvertToByteArray(ipAddr);
        }

        /// <summary>
        /// Only needed in LE mode - check whether the configuration has been
        /// changed
        /// </summary>
        static void ValidateUpdateRemotePort(IWizardDataObject localDataLayer)
        {
            if (localDataLayer == null)
            {
                return;
            }

            IConnInfo info = localDataLayer.GetConnInfo();

            // NOTE: only local interface is relevant, since all configuration data objects share
            // the same connection object.
            AttributeAccessCode attributeAccessCode = new AttributeAccessCode();          
            // -1 means the attribute is not set and nothing is compared.
            long value = ((IConfigObject)info.LocalConnPoint).AttributeAccess.GetAnyAttribute<long>("ConnUdpPortRemoteVirtual", attributeAccessCode, -1);
            if (value == -1)
                return;

            // NOTE: this interface havs only been changed for global dbs!
            if (!localDataLayer.IsGlobalDb)
                return;                  

            long dbValue = localDataLayer.GetValue<long>("REM_PORT_NR");
            if (value != dbValue)
            {                
                localDataLayer.SetValue("REM_PORT_NR", value.ToString(CultureInfo.InvariantCulture));                
            }            
        }

        /// <summary>
        /// updates the remote address value according to current configuration
        /// </summary>
        /// <param name="ipAddressCarrier">net obj for ip address</param>        
        /// <param name="dataLayerA">the current layer A</param>
        /// <param name="dataLayerB">the current layer B</param>        
        /// <returns>true if a node with the address was found</returns>
        internal bool ValidateUpdateRemoteIpAddress(ICoreObject ipAddressCarrier, IWizardDataObject dataLayerA, IWizardDataObject dataLayerB)
        {
            if (dataLayerA == null || dataLayerB == null || ipAddressCarrier == null)
            {
                return false;
            }

            // always ignore the cached value!
            dataLayerA.ClearValueCache();
            dataLayerB.ClearValueCache();

            WizardUtilities utils = m_Service.Utilities;
            
            // remote ip address value
            string currAddr = dataLayerA.IsTypeSafeDb ? dataLayerA.GetValue<string>("remoteaddress") : 
                WizardAddressUtilitiesIp.ConvertToString(dataLayerA.GetValue<byte[]>("remoteaddress"));

            // the interface id value
            int interfaceID = dataLayerB.IsTypeSafeDb ? 
                dataLayerB.GetValue<int>("interfaceID") : 
                dataLayerB.GetValue<int>("local_device_id");
            
            // search for configured interface crossing system boundaries
            ICoreObject node = dataLayerB.IsTypeSafeDb ? 
                utils.FindInterfaceModuleNodeByLaddrAndType(interfaceID, ipAddressCarrier, 3) : 
                utils.GetNodeToLocalDeviceId(interfaceID, ipAddressCarrier, 3);

            if (node == null)
            {
                // no valid interface, maybe direct connected (MPI)?!
                if (string.IsNullOrEmpty(currAddr))
                {
                    return false;
                }


                bool foundDev;
                node = WizardUtilities.GetNodeForAddress(ipAddressCarrier, WizardAddressUtilitiesIp.ConvertToByteArray(currAddr), out foundDev, 3);

                if (node == null)
                {
                    return false;
                }                
            }

            // This is not a bug, means
            // if the node has an ip address from the configuration database
            // if so, then just update the remote address if in contrary the configured value
            // has changed other than as expected from the current internal layer b value.
            // usually only interfaces from the configuration database can offer a dynamic 
            // channel based value.            
            if (!WizardAddressUtilitiesIp.NodeHasIpAddressFromConfiguration(node))
            {
                // return without invalidation
                return true; 
            }

            WizardConnectionType type = dataLayerA.GetValue<WizardConnectionType>("connectiontype");

            string addrStr = WizardAddressUtilitiesIp.GetAddress(node);
                                    
            // bug workaround for TCON_IP_V4, wrong invisible address set before, reset accordingly!
            if (type == WizardConnectionType.UDP)
            {
                if (!string.IsNullOrEmpty(currAddr))                
                {
                    dataLayerA.SetValue("remoteaddress", string.Empty);
                }
            }
            else if (!string.Equals(addrStr, currAddr, StringComparison.InvariantCulture))
            {
                // store the converted value and invalidate cache
                dataLayerA.SetValue("remoteaddress", addrStr);      
            }

            return true;
        }

        /// <summary>
        /// Determines the connection type for given data object
        /// </summary>
        internal static WizardConnectionType GetConnectionTypeFromDataObject(IWizardDataObject dataObject)
        {
            // Blocks without a connectiontype item report Unknown instead of failing on the cast.
            if (dataObject == null || dataObject.DataManager == null || dataObject.DataManager.DbData == null || dataObject.DataManager.DbData.GetItem("connectiontype") == null)
            {
                return WizardConnectionType.Unknown;
            }
            return (WizardConnectionType)dataObject.GetValue("connectiontype");
        }

        /// <summary>
        /// This function is used to set the initial values for the given
        /// data layer object in new and edit connection mode.
        /// These initial values are editable afterwards.
        /// </summary>
        internal void SetDataObjectInitialValues(IWizardDataObject dataObject)
        {
            if (dataObject == null)
            {
                return;
            }
            if (dataObject.IsTypeSafeDb)
            {
                SetDataObjectInitialValuesTypesafe(dataObject);
            }
            else
            {
                SetDataObjectInitialValuesNonTypesafe(dataObject);
            }
        }
        private void SetDataObjectInitialValuesTypesafe(IWizardDataObject dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            // NOTE: this this method is only processed for typesafe db!
            if (!dataObject.IsTypeSafeDb)
                return;

            bool isLocal = (dataObject.DbDataLayerPartner == DataLayerPartner.Local);

            dataObject.ClearValueCache();
            IWizardDataContainer cont = Service.EditorSupport.DataContainer;

            // A fresh id is set only if the block layout has an id item.
            if (dataObject.DataManager.DbData.GetItem("id") != null)
            {
                // The next free id is looked up on the target that matches the side of the data
                // object.
                int id = WizardUtilities.GetNextFreeId(WizardService.SettingsService.DefaultConnectionId, isLocal ? cont.LocalTarget : cont.RemoteTarget.Target, WizardService.BlockService);
                dataObject.SetValue("id", id);
            }

            // set the type (can change if multiple or multicast have been selected in LE mode.
            if (dataObject.DataManager.DbData.GetItem("connectiontype") != null)
            {                
                WizardConnectionType protocolType = DetermineProtocolTypeForConfiguration();
                dataObject.SetValue("connectiontype", protocolType);
            }

            // set the interface id
            WizardListElementInterface intf = (isLocal) ? cont.LocalInterface : cont.RemoteInterface;
            if (intf != null)
            {
                string dbType = WizardBlockUtilities.GetDbType(dataObject.CoreObject);
                switch (dbType)
                {
                    case "TCON_Global":
                    case "TCON_IP_v4":
                    case "TCON_IP_RFC":
                    case "TCON_ISOnative":
                        {
                            ICoreObject node = WizardUtilities.GetSubModuleFromInterfaceNode(intf.Node);

                            uint tempInterfaceId;
                            bool foundAddr;

                            foundAddr = Service.Utilities.GetLaddrFromInterfaceModule(node, out tempInterfaceId);

                            if (foundAddr)
                            {
                            // string.Equals compares the boxed enum values here; this works as
                            // object equality.
                            IWizardPropertyAdapterBase useCluster = (string.Equals(dataObject.DbDataLayerPartner, DataLayerPartner.Remote)) ?
                            Service.GetDictionaryPropertyAdapter("TechFunc.UseClusterIpRemote") :
                            Service.GetDictionaryPropertyAdapter("TechFunc.UseClusterIp");

                            // When the cluster IP option is set, the H-interface address replaces
                            // the module address.
                            tempInterfaceId = ((useCluster.Value != null) && ((bool)useCluster.Value)) ?
                            Service.Utilities.LaddrofHInterface(node) : tempInterfaceId;
                            
                            dataObject.SetValue("interfaceID", tempInterfaceId);
                        }

                        break;
                        }

                    case "TCON_Param":
                    case "TCON_Par":
                        {                            
                            dataObject.SetValue("next_staddr", Service.BlockService.GetStationAddress(isLocal));
                            // The length is 0 when the first address byte (slot) is 0, otherwise
                            // 1.
                            int val = (((byte[])dataObject.GetValue("next_staddr"))[0] == 0) ? 0 : 1;
                            dataObject.SetValue("next_staddr_len", val);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            // either TCP or UDP could be set here because of very special behaviour of multi connections in typesafe systems
            if (dataObject.DataManager.DbType == WizardDbType.TCON_IP_v4)
            {
                string port = Service.SettingsService.DefaultPortExt(null).ToString();
                switch (cont.ConnectionType)
                {
                    case WizardConnectionType.TCP:
                        // TCP: as in DependenciesActiveEstablishment, activeestablished 0 goes with
                        // the default port as remote port, 1 with it as local port.
                        if (isLocal)
                        {
                            dataObject.SetValue("localport", "0");
                            dataObject.SetValue("remoteport", port);
                            dataObject.SetValue("activeestablished", 0);
                        }
                        else
                        {                            
                            dataObject.SetValue("localport", port);
                            dataObject.SetValue("remoteport", "0");
                            dataObject.SetValue("activeestablished", 1);
                        }
                        return;                        

                    case WizardConnectionType.UDP:
                        // UDP: the local side listens on the default port; REM_PORT_NR is set only
                        // for the sending instruction side.
                        if (isLocal)
                        {
                            dataObject.SetValue("localport", port);
                            dataObject.SetValue("remoteport", "0");
                            dataObject.SetValue("activeestablished", 1);

                            if (Service.EditorSupport is TSEND_C_Support)
                                dataObject.SetValue("REM_PORT_NR", port);
                            else
                                dataObject.SetValue("REM_PORT_NR", "0");

                        }
                        else
                        {                            
                            dataObject.SetValue("localport", "0");
                            dataObject.SetValue("remoteport", "0");
                            dataObject.SetValue("activeestablished", 1);
                            
                            if (Service.EditorSupport is TRCV_C_Support)
                                dataObject.SetValue("REM_PORT_NR", port);
                            else
                                dataObject.SetValue("REM_PORT_NR", "0");
                        }

                        // The address part is synced after the UDP ports are set; TCP returns
                        // without this step.
                        dataObject.DataManager.SetTaddrAddress();
                        return;
                    case WizardConnectionType.Unknown:
                    case WizardConnectionType.ISOonTCP:
                    case WizardConnectionType.ISO:
                    default:
                        break;
                }
            }

            if (dataObject.DataManager.DbType == WizardDbType.TCON_IP_RCV)
            {
                dataObject.SetValue("localtselector", GetDefaultTsapId_Local());
                dataObject.SetValue("remotetselector", GetDefaultTsapId_Remote());
            }

            if (dataObject.DataManager.DbType == WizardDbType.TCON_Configured)
            {
                UcPropertyAdapterHandler handler = Service.ConnectorService.PropertyAdapterHandler as UcPropertyAdapterHandler;
                if (handler == null)
                    return;
                WizardListElementConfigurationMode conf = null;
                object configModeObject = handler.GetConfigurationMode(null);
                if (configModeObject != null)
                {
                    conf = (WizardListElementConfigurationMode)configModeObject;
                }

                // The port sync runs only in configured connection mode.
                if (conf == null || conf.ConfigurationMode != WizardConfigurationModeType.UseConfiguredConnection)
                {
                    return;
                }

                ValidateUpdateRemotePort(dataObject);
                return;
            }

            switch (cont.ConnectionType)
            {
                case WizardConnectionType.ISOonTCP:
                    // For ISOonTCP the local side connects passively and the partner actively.
                    dataObject.SetValue("activeestablished", isLocal ? 0 : 1); // only udt connect result could be partner hance only local udt
                    break;
                default:
                    break;
            }
           
        }

        private void SetDataObjectInitialValuesNonTypesafe(IWizardDataObject dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            // NOTE: this method is only processed for non typesafe db!
            if (dataObject.IsTypeSafeDb)
                return;

            bool isLocal = (string.Equals(dataObject.DbDataLayerPartner, DataLayerPartner.Local));
            IWizardDataContainer cont = Service.EditorSupport.DataContainer;

            // set length (sometimes will be changed in sr/rd mode)
            dataObject.SetValue("block_length", CUdtDefaultBlockLength);            
            
            // connection id, interface id
            int id = WizardUtilities.GetNextFreeId(Service.SettingsService.DefaultConnectionId, cont.LocalTarget, Service.BlockService);
            dataObject.SetValue("id", id);            
            dataObject.SetValue("connectiontype", cont.ConnectionType);
            
            // NOTE: interface id is no longer mandatory!
            if (isLocal)
            {
                if (cont.LocalInterface != null)
                {                    
                    ICoreObject node = WizardUtilities.GetSubModuleFromInterfaceNode(cont.LocalInterface.Node);

                    uint tempInterfaceId;
                    bool foundAddr = Service.Utilities.GetLaddrFromInterfaceModule(node, out tempInterfaceId);
                    if (foundAddr)
                    {
                        dataObject.SetValue("interfaceID", tempInterfaceId);
                    }

                }
            }
            else
            {
                if (cont.RemoteInterface != null)
                {
                    ICoreObject node = WizardUtilities.GetSubModuleFromInterfaceNode(cont.RemoteInterface.Node);

                    uint tempInterfaceId;
                    bool foundAddr = Service.Utilities.GetLaddrFromInterfaceModule(node, out tempInterfaceId);
                    if (foundAddr)
                    {
                        dataObject.SetValue("interfaceID", tempInterfaceId);
                    }                    
                }
            }


            WizardConnectionType type = (WizardConnectionType)dataObject.GetValue("connectiontype");
                      
            // special case the type is specified in the conn. properties dialog, set explict local and remote port
            if (type == WizardConnectionType.TCP || type == WizardConnectionType.UDP)
            {
                if (Service.RemoteTarget != null && !isLocal)
                {
                    // explicit initial with empty address which correspond to invisible!
                    // TCP: localport=0.0.0.0, remoteport!=0.0.0.0
                    // UDP: localport!=0.0.0.0, remoteport=0.0.0.0                    
                    string tmp = Service.SettingsService.DefaultPortHex(cont.LocalTarget, "0.0.0.0");

                    // The remote side mirrors the local TSAPs: local and remote values are
                    // swapped.
                    if (cont.DataObjectLocal != null)
                    {
                        dataObject.SetValue("local_tsap_id", cont.DataObjectLocal.GetValue("rem_tsap_id"));
                        dataObject.SetValue("rem_tsap_id", cont.DataObjectLocal.GetValue("local_tsap_id"));
                    }
                    else
                    {
                        dataObject.SetValue("local_tsap_id", tmp);
                    }
                }
                else
                {
                    // Without a remote target the remote side keeps its TSAPs unset.
                    if (isLocal)
                    {   
                        // explicit initial with empty address which correspond to invisible!
                        // TCP: localport=0.0.0.0, remoteport!=0.0.0.0
                        // UDP: localport!=0.0.0.0, remoteport=0.0.0.0                        
                        string tmp = Service.SettingsService.DefaultPortHex(cont.LocalTarget, "0.0.0.0");
                        
                        switch (type)
                        {
                            case WizardConnectionType.TCP:
                                dataObject.SetValue("rem_tsap_id", tmp);
                                dataObject.SetValue("local_tsap_id", "0");
                                break;
                            case WizardConnectionType.UDP:
                                dataObject.SetValue("rem_tsap_id", "0");
                                dataObject.SetValue("local_tsap_id", tmp);                                                                
                                break;
                        }
                    }
                }
            }
            else
            {
                dataObject.SetValue("local_tsap_id", GetDefaultTsapId_Local());
                dataObject.SetValue("rem_tsap_id", GetDefaultTsapId_Remote());
            }
                        
            // easy initial for data inside db
            dataObject.SetValue("active_est", 0);
            if (Service != null && cont.LocalTarget != null)
            {
                dataObject.SetValue("local_device_id", GetDeviceId(Service, isLocal));
            }
            else
            {
                dataObject.SetValue("local_device_id", 1);
            }

            // Station address length and address come from the same rules, so a CP gets length 1
            // with its slot in byte 0.
            dataObject.SetValue("next_staddr_len", GetStationAddressLen(isLocal));
            dataObject.SetValue("rem_subnet_id", m_CUdtDefaultByteArray);
            dataObject.SetValue("rem_staddr", GetRemoteStandardAddress());
            dataObject.SetValue("next_staddr", GetStationAddress(isLocal));
        }

        /// <summary>
        /// Adds the connection data and address members to a newly created global data block.
        /// </summary>
        private void CreateMemberForGlobalDb(ICoreObject globalDb)
        {
            if (globalDb == null)
            {
                return;
            }

            WizardConfigurationModeType confMode = WizardConfigurationModeType.Unknown;
            if (m_Service is UCService)
            {
                confMode = Service.EditorSupport.DataContainer.ConfigurationMode;
            }

            // The first member is TCON_Configured in configured connection mode and TCON_IP_v4
            // otherwise; IsBlockStructureSupported expects this order.
            m_Service.Utilities.ChangeGlobalDb(
                m_Service, 
                globalDb, 
                1, 
                confMode == WizardConfigurationModeType.UseConfiguredConnection ? "TCON_Configured" : "TCON_IP_v4",
                null,
                "ConnectionData");

            m_Service.Utilities.ChangeGlobalDb(
                m_Service, 
                globalDb, 
                1, 
                "TADDR_Param",
                null,
                "ADDR_Send");
        }
        #region helper method for multiple connections
        /// <summary>
        /// gets the member of a typesafe dataBlock
        /// </summary>
        /// <param name="udt">the dataBlock</param>
        /// <param name="memberName">the membername to search</param>
        /// <returns>the member or null if not found</returns>
        internal static IMember GetDbMember(ICoreObject udt, string memberName)
        {
            IMemberStructuralView view = (udt == null) ? null : BlockInterfaceUtility.GetBlockInterfaceService<IMemberStructuralView>(udt);
            if (view == null)
                return null;

            // Actual values are switched on before the lookup so member values can be read.
            view.SwitchViewElements(ViewElements.ActualValues, false);            

            foreach (IMember member in view)
            {
                if (member.Name != memberName)
                    continue;

                IMemberDataView dataView = view.CreateDataView(ViewElements.None);
                using (dataView.UseBulkMode())
                {
                    AccessPath path = new AccessPath();
                    path.Add(memberName);
                    // A member listed in the view but not reachable by its path counts as missing.
                    if (dataView.Lookup(path).State != AccessLookupResult.Found)
                    {
                        return null;
                    }
                }                          
                return member;
            }
            return null;
        }

        /// <summary>
        /// Ignores a reference block within bool list... gets a list of all port names
        /// </summary>
        /// <param name="target">current target</param>
        /// <param name="referenceBlock">reference block to ignore (e.g. udt refering to target)</param>
        /// <param name="address">remote address to ignore (or null)</param>
        /// <param name="parameterName">tag name of port</param>
        public IList<int> GetUsedTargetPorts(ICoreObject target, ICoreObject referenceBlock, string address, string parameterName)
        {
            IList<int> retList = new List<int>();
            if (target == null)
            {
                return retList;
            }

            // query all db's
            List<ICoreObject> udts = WizardBlockUtilities.GetRelevantUdts(target, this);

            foreach (ICoreObject iter in udts)
            {
                // The reference block itself is skipped so its own port does not count as used
                // against itself; a null reference block skips nothing.
                if ((iter != null) && (referenceBlock == null || !referenceBlock.Equals(iter)))
                {
                    // utilize connection point object... ignore actual reference block
                    IWizardDataObject dataLayer = WizardDataObject.CreateDataObject(m_Service, iter, DataLayerPartner.Local, false);
                    
                    if (dataLayer != null)
                    {
                        // Blocks of configured connections are left out; only their port values
                        // are ignored here.
                        if (!dataLayer.IsConfiguredConnectionDb)
                        {
                            int port;
                            string tmp = dataLayer.GetValue<string>(parameterName);
                            // Only positive integer port values count; empty, non-numeric or 0
                            // values are treated as unused.
                            if (int.TryParse(tmp, out port) && port > 0)
                            {
                                if (string.IsNullOrEmpty(address) || address == "0.0.0.0")
                                {                                    
                                    retList.Add(port);
                                }
                                else if (dataLayer.GetValue<string>("remoteaddress") == address)
                                {                                    
                                    retList.Add(port);
                                }                                                                
                            }
                        }
                    }
                }
            }

            return retList;
        }
        /// <summary>
        /// Retruns next free local port (never return invalid 0 value)
        /// </summary>        
        internal int GetNextFreeLocalPort(
            ICoreObject localTarget, ICoreObject dbToIgnore)
        {
            IList<int> usedPorts = null;
            if (localTarget != null)
            {
                usedPorts = GetUsedTargetPorts(localTarget, dbToIgnore, string.Empty, "localport");
            }
            if (usedPorts == null)
            {
                return 2000;
            }

            // Enumerable.Range(2000, 63535) yields 2000 through 65534, so port 65535 is never
            // offered; the first value not in usedPorts wins, e.g. used {2000, 2001} gives 2002.
            IEnumerable<int> range = Enumerable.Range(2000, 63535);
            int port = range.Except(usedPorts).FirstOrDefault();

            // FirstOrDefault returns 0 only when every port in the range is used, and then 2000 is
            // returned anyway, so the result is never 0.
            return (port > 0) ? port : 2000;
        }

        /// <summary>
        /// Retruns next free port (never return invalid 0 value)
        /// </summary>        
        /// Uses remote address for filtering own blocks (e.g. P1->P2 is valid) 
        public int GetNextFreePort(
            ICoreObject localTarget,
            ICoreObject remoteTarget,
            string remIpAddr)
        {
            ICoreObject ignoreLocal = null;
            ICoreObject ignoreRemote = null;
            if (m_Service != null)
            {
                ignoreLocal = m_Service.LocalUdt;
                ignoreRemote = m_Service.RemoteUdt;
            }

            IList<int> usedPorts = null;
            if (localTarget != null)
            {
                usedPorts = GetUsedTargetPorts(localTarget, ignoreLocal, remIpAddr, "localport");
            }

            if (remoteTarget != null)
            {
                IList<int> usedPortsRemote = GetUsedTargetPorts(remoteTarget, ignoreRemote, null, "localport");
                // With no local target the remote list is used alone; with neither target
                // usedPorts stays null and 2000 is returned.
                if (usedPorts == null)
                {
                    usedPorts = usedPortsRemote;
                }
                else if (usedPortsRemote != null)
                {
                    // add unqiue elements from usedPortsRemote to list!                    
                    for (int n = usedPortsRemote.Count, i = 0; i < n; i++)
                    {
                        if (!usedPorts.Contains(usedPortsRemote[i]))
                        {
                            usedPorts.Add(usedPortsRemote[i]);
                        }
                    }
                }
            }


            if (usedPorts == null)
            {
                return 2000;
            }

            IEnumerable<int> range = Enumerable.Range(2000, 63535);
            // Same candidate range as GetNextFreeLocalPort: 2000 to 65534, smallest value not used
            // on either target.
            int port = range.Except(usedPorts).FirstOrDefault();
            
            // 0 means the whole range is taken; fall back to 2000 so callers never get a 0 port.
            return (port > 0) ? port : 2000;
        }

        /// <summary>
        /// Returns a new next free port string depending on system context (sclassic)
        /// If an invalid port is given it will be used as default port where hexadecimal notation is
        /// used if explicity given for parameter defaultPortString. 
        /// Only considers unused parameters according to all towards ignoreDb connected ports        
        /// Uses remote address for filtering own blocks (e.g. P1->P2 is valid) 
        /// </summary>                
        internal string GetNextFreePortHex(
            string defaultPortString,
            ICoreObject localTarget,
            ICoreObject remoteTarget,
            ICoreObject refBlock, 
            WizardBlockService blockService,
            string remAddr)
        {
            int effectivePort = 0;

            bool noHex = false;
            if (!string.IsNullOrEmpty(defaultPortString))
            {
                // A dotted default is taken as port notation; it is converted to a decimal number
                // and the result is written back in the same hex notation.
                if (defaultPortString.Contains("."))
                {
                    noHex = true;
                    defaultPortString = WizardStringUtilities.ConvertHexStringToPortNumber(defaultPortString).ToString(CultureInfo.InvariantCulture);
                }
                
                // Convert.ToInt32 throws for non-numeric text, so the default port string must
                // be numeric.
                effectivePort = Convert.ToInt32(defaultPortString);
            }

            IList<int> usedPorts = null;
            if (localTarget != null)
            {
                usedPorts = GetUsedTargetPorts(localTarget, refBlock, remAddr, "localport");
            }

            if (remoteTarget != null)
            {
                // refBlock is replaced here, so the remote search skips the remote data block of
                // the service and not the block passed in.
                refBlock = Service.RemoteUdt;
                IList<int> usedPortsRemote = GetUsedTargetPorts(remoteTarget, refBlock, null, "localport");
                // Remote ports are merged only when a local list exists; with no local target the
                // remote ports are not considered at all.
                if ((usedPortsRemote != null) && (usedPorts != null))
                {
                    // add unqiue elements from usedPortsRemote to list!
                    for (int n = usedPortsRemote.Count, i = 0; i < n; i++)
                    {
                        if (!usedPorts.Contains(usedPortsRemote[i]))
                        {
                            usedPorts.Add(usedPortsRemote[i]);
                        }
                    }
                }
            }
            
            if (usedPorts != null)
            {
                // Counts up from the default until a free value is found, e.g. default 2000 with
                // 2000 and 2001 used gives 2002.
                while (usedPorts.Contains(effectivePort))
                {
                    effectivePort++;
                }
            }

            // note hex string in later versions (WCAT-2956)
            if (!noHex)
            {

                return effectivePort.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // The cast to ushort keeps the hex result within 16 bits.
                return WizardStringUtilities.ConvertToHexString((ushort)effectivePort);
            }
        }

        /// <summary>
        /// Gets the udt dataBlock core object from ident or null
        /// </summary>
        /// <param name="connectIdent">the ident</param>
        /// <param name="localTarget">the target (cpu)</param>
        /// <param name="blockService">the current blockservice</param>
        /// <returns>the dataBlock or null</returns>
        internal static ICoreObject GetUdtCoreObjectFromIdent(IIdent connectIdent, ICoreObject localTarget, WizardBlockService blockService)
        {
            ICoreObject udt = null;

            // connectIdent must not be null; its state is read without a check.
            switch (connectIdent.IdentState)
            {
                case IdentStates.ReferenceToConstantData:
                case IdentStates.IndirectAccess:
                    {
                        IDBBlock blockIdent = connectIdent as IDBBlock;

                        if (blockIdent != null)
                        {
                            udt = blockIdent.GetBlock();
                            break;
                        }

                        IGlobalAccess globalAccessIdent = connectIdent as IGlobalAccess;
                        if (globalAccessIdent != null)
                        {
                            udt = globalAccessIdent.GetBlock();
                            break;
                        }

                        IAddress addressIdent = connectIdent as IAddress;
                        if ((addressIdent != null) && (addressIdent.Type.TypeClass == TypeClass.dtAny))
                        {
                            // An ANY pointer points to the data block through its storage
                            // reference id.
                            int pointerRefID = addressIdent.WelratorStorageRefID;
                            //as we use ToGI addressing, this should be the connect parameter of SEND & RCV.
                            IDBBlock pointerIdent = connectIdent.IdentManager.Get(pointerRefID) as IDBBlock;
                            if (pointerIdent == null)
                            {
                                break;
                            }
                            udt = pointerIdent.GetBlock();
                            break;

                        }

                    }
                    break;
                case IdentStates.UnspecifiedValue:
                    {
                        // the connection-parameter of SEND/RCV is not defined, this is the sc-Classic-way of symbolic access to DB
                        udt = blockService.TryToGetUdt(localTarget, connectIdent.Name);
                    }
                    break;
                default:
                    break;
            }



            return udt;
        }
        #endregion
        #region IDisposable Member

        public void Dispose()
        {
            // The first call disposes; later calls pass false and return without doing anything.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            m_Disposed = true;

            // Handlers are removed before the service is dropped, since removal reads the targets
            // through it.
            RemoveEventHandler();
            m_Service = null;
            m_CurrentBlockConnectionPoint = null;
            m_BlockService = null;
            m_LibraryService = null;
        }

        #endregion        
    }
}
