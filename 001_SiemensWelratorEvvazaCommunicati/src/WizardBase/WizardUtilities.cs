using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Automation.Security.AccessControl;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using OpcUa.Itf.Interfaces.ClientExtension.CompileExtension;
using System;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Welrator.PlcLanguages.BlockLogic;

using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.OUCWizard;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

using NameValuePair = Siemens.Welrator.Evvaza.Communications.Utilities.NameValuePair;
using DomainModel = Siemens.Automation.DomainModel;
using Siemens.Automation.CommonServices.ReleaseManagement;


namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Programming utilities for Communication Wizards for 3xx, 4xx and 14xx
    /// </summary>
    public partial class WizardUtilities : IDisposable
    {
        private bool                                    m_Disposed = false;

        private EditorSupportBase                       m_EditorSupport;
        private IEvvazaBasicsFacade                       m_EvvazaBasicsFacade;

        private IWorkingContext                         m_WorkingContext;
        private IConnService                            m_ConnService;

        /// <summary>
        /// Undo/Redo manager
        /// </summary>
        private IUndoManager        m_UndoContext;

        private const string    SReleaseManagementService   = "Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService";

        /// <summary>
        /// Device item type flag of a submodule
        /// </summary>
        private const long      DeviceItemTypeSubmodule     = 4L;

        /// <summary>
        /// Constructor
        /// </summary>
        internal WizardUtilities()
        {
            this.m_UndoContext = null;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workingContext"></param>
        /// <param name="editorSupportBase"></param>
        internal WizardUtilities(IWorkingContext workingContext, EditorSupportBase editorSupportBase)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            if (editorSupportBase == null)
            {
                throw new ArgumentNullException("editorSupportBase");
            }
            this.m_EditorSupport = editorSupportBase;

            // Preloads the facade from the editor support's context; the explicit workingContext
            // is only stored afterwards.
            GetEvvazaBasicsFacade(this.m_EditorSupport.WorkingContext);

            this.m_WorkingContext = workingContext;
            this.m_UndoContext    = null;
        }

        /// <summary>
        /// Get a EvvazaBasicsFacade
        /// </summary>
        /// <param name="workingContext">IWorkingContext instance for the active project/library/segment</param>
        /// <returns>The instance of the EvvazaBasicsFacade</returns>
        internal IEvvazaBasicsFacade GetEvvazaBasicsFacade(IWorkingContext workingContext)
        {
            // The facade is loaded once and cached. Later calls ignore their workingContext
            // argument.
            if (m_EvvazaBasicsFacade != null)
            {
                return m_EvvazaBasicsFacade;
            }

            if (workingContext == null)
            {
                return null;
            }

            m_EvvazaBasicsFacade = (IEvvazaBasicsFacade)workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade");

            return m_EvvazaBasicsFacade;
        }

        /// <summary>
        /// Determines CORE objects on a station level that have a link to the passed S7-300-CPU
        /// </summary>
        /// <param name="allNodes">CORE objects on the station level (probably interfaces, CPs, CPUs)</param>
        /// <param name="target">Diagnoseobject to validate against, e.g. CPU, CP300 or the station</param>
        /// <returns></returns>
        internal List<ICoreObject> GetTargetNodes(List<ICoreObject> allNodes, ICoreObject target)
        {
            List<ICoreObject> validNodes = new List<ICoreObject>();

            if (null == allNodes)
            {
                return validNodes;
            }

            // With a null list, an empty list is returned instead.
            if (target == null)
            {
                // With no target, the caller's own list is returned, not a copy.
                return allNodes;
            }

            IConfigBase configObjTarget = this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(target);

            foreach (ICoreObject node in allNodes)
            {
                IConfigBase cp = ConnectionService.ConnLinkModel.GetCarrierForNode(this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(node));

                // in case we have a CP or Interface, we need to get the linked config/leanconfig object of type S7500CPUConfigData
                if (ConnectionService.ConnObjectUtilities.IsCp(cp))
                {
                    IConfigBase cpu = cp.LinkAccess.GetLinkedObject((int)DeviceItemBaseData.Controller);
                    if (cpu == configObjTarget)
                    {
                        validNodes.Add(node);
                    }
                }
                else if (cp == configObjTarget)
                {
                    validNodes.Add(node);
                }
            }
            return validNodes;
        }

        /// <summary>
        /// Access for EvvazaBasicsFacade.
        /// </summary>
        /// <param name="evvazaBasicsFacade"></param>
        internal void SetEvvazaBasicsFacade(IEvvazaBasicsFacade evvazaBasicsFacade)
        {
            this.m_EvvazaBasicsFacade = evvazaBasicsFacade;
        }

        /// <summary>
        /// Returns the ConnectionService. If not set, an exception is thrown.
        /// </summary>
        public IConnService ConnectionService
        {
            get
            {
                if (m_ConnService != null)
                {
                    return m_ConnService;
                }

                if (m_WorkingContext == null)
                {
                    // Falls back to the facade's working context when none was given.
                    // GetConnService throws when no context is found at all.
                    IWorkingContext workingContext = this.m_EvvazaBasicsFacade?.WorkingContext;
                    {
                        if (workingContext != null)
                        {
                            this.m_WorkingContext = this.m_EvvazaBasicsFacade?.WorkingContext;
                        }
                    }
                }
                // The result is cached, so later changes to the working context do not affect it.
                return m_ConnService = GetConnService(m_WorkingContext);
            }
        }

        /// <summary>
        /// Gets the DLC for the connection service based on the given working context
        /// </summary>
        /// <param name="workingContext">The working context of the object, the service is used for</param>
        /// <returns>The DLC for the connection service</returns>
        internal static IConnService GetConnService(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            return workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.Block.Base.ConnectionService") as IConnService;
        }

        /// <summary>
        /// Checks whether the CPU is a supported S7300 CPU or not. Other CPU types are always supported,
        /// S7300 CPUs only if their type is one of the known Ethernet capable types.
        /// </summary>
        /// <param name="cpu300">CPU Inventory object</param>
        /// <returns></returns>
        internal static bool IsSupportedCpu300(ICoreObject cpu300)
        {
            if (cpu300 == null)
            {
                return false;
            }

            // Any CPU outside the 300 family passes.
            if (!IsCpuTypeBase300(cpu300))
            {
                return true;
            }

            string sInvariantTypeName = String.Empty;
            object obj = cpu300.GetAttributeSet(typeof(IDeviceItemData), false);
            IDeviceItemData data;
            if (obj != null)
            {
                data = (obj as IDeviceItemData);
                if (data != null)
                {
                    sInvariantTypeName = data.InvariantTypeName;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // A CPU with no invariant type name is treated as supported.
            if (sInvariantTypeName.Length == 0)
            {
                return true;
            }

            // Only these 300-family and IM CPU type names count as Ethernet capable.
            switch (sInvariantTypeName)
            {
                case "CPU 314C-2 PN/DP":
                case "CPU 315-2 PN/DP":
                case "CPU 315F-2 PN/DP":
                case "CPU 317-2 PN/DP":
                case "CPU 317F-2 PN/DP":
                case "CPU 319-2 PN/DP":
                case "CPU 319F-2 PN/DP":
                case "CPU 319-3 PN/DP":
                case "CPU 319F-3 PN/DP":
                case "IM151-8 CPU":
                case "IM151-8 PN/DP CPU":
                case "IM 151-8 PN/DP CPU":
                case "IM151-8 F-CPU":
                case "IM 154-8 CPU":
                case "IM 154-8 F-CPU":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determine correct target based on selected connection-specific remote device.
        /// This may be an CPU (400 / 1500) with or without CPU or an Inventory object (300). 
        /// This method is used for both, local or remote target.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="flags"></param>
        /// <returns>The inventory object which controls the device.</returns>
        internal static ICoreObject GetTargetFromDevice(ICoreObject device, DeviceTypeFlags flags)
        {
            int itemCtrlRel = (int)DomainModel.DeviceData.DeviceItems;
            using (ICoreObjectCollection deviceItemCoreObjects = device.GetLinkedObjects((RelationId)itemCtrlRel))
            {
                foreach (ICoreObject deviceItemCoreObject in deviceItemCoreObjects)
                {
                    ICoreAttributes attributes = deviceItemCoreObject.GetAttributeSet(typeof(ICoreAttributes), false) as ICoreAttributes;

                    if (attributes != null)
                    {
                        if (attributes.Subtype.StartsWith("S71200.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("S71500.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("S7400.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("S7300.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("ET200Pro.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("ET200S.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("ET200SP.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("PC.CPU", true, CultureInfo.InvariantCulture)
                            || attributes.Subtype.StartsWith("PC.Application", true, CultureInfo.InvariantCulture)
                            )
                        {
                            // An OPC server or a user application is only returned when the
                            // caller's flags ask for that kind; otherwise the loop continues with
                            // the next device item.
                            if ((attributes.Subtype.StartsWith("PC.Application.OPC", true, CultureInfo.InvariantCulture))
                                  && ((flags & DeviceTypeFlags.OpcServer) == 0))
                            {
                                //
                                // if not supported, continue with next object
                                //
                            }
                            else if ((attributes.Subtype.StartsWith("PC.Application.User", true, CultureInfo.InvariantCulture))
                                      && ((flags & DeviceTypeFlags.StandardApplication) == 0))
                            {
                                //
                                // if not supported, continue with next object
                                //
                            }
                            else if (attributes.Subtype.StartsWith("PC.CPU.WinACMP", true, CultureInfo.InvariantCulture)
                                    || attributes.Subtype.StartsWith("PC.CPU.Interface", true, CultureInfo.InvariantCulture)
                                    || attributes.Subtype.StartsWith("S71500.CPU.Interface.DP", true, CultureInfo.InvariantCulture)
                                    || attributes.Subtype.StartsWith("S71500.CPU.HSync.Port", true, CultureInfo.InvariantCulture)
                                    )
                            {
                                //
                                // according to the IQL-DB, these objects connects to device items which are
                                // children of another DOC with subtype 'PC.CPU.Interface.IE', 
                                // continue with next object
                                //
                            }
                            else if (attributes.Subtype.StartsWith("S7300.CPU", true, CultureInfo.InvariantCulture)
                                    || attributes.Subtype.StartsWith("ET200Pro.CPU", true, CultureInfo.InvariantCulture)
                                    || attributes.Subtype.StartsWith("ET200S.CPU", true, CultureInfo.InvariantCulture)
                                    )
                            {
                                // if supported, return inventory object, otherwise continue with next object
                                if (IsSupportedCpu300(deviceItemCoreObject) && (WizardNavigation.GetFirstEthernetNode(deviceItemCoreObject) != null))
                                {
                                    // Ensure only matured CPUs are available
                                    if (!attributes.Subtype.EndsWith("Unspecific", true, CultureInfo.InvariantCulture))
                                    {
                                        return deviceItemCoreObject;
                                    }
                                }
                            }
                            else
                            {
                                // Ensure only matured CPUs are available
                                if (!attributes.Subtype.EndsWith("Unspecific", true, CultureInfo.InvariantCulture))
                                {
                                    return deviceItemCoreObject;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a CORE object collection containing all target devices, which follow the given filter conditions.
        /// </summary>
        /// <param name="localTarget">Local target device (e.g. CPU, CP300) for which to check compatibility of partner devices, or null</param>
        /// <param name="localEvvazaFacade">Interface for handling hardware configurations</param>
        /// <param name="flags">Filter condition for the devices to search</param>
        /// <returns>Collection of all matching devices</returns>
        internal static IList<ICoreObject> GetRemotePartnerCoreObjects(ICoreObject localTarget, IEvvazaBasicsFacade localEvvazaFacade, DeviceTypeFlags flags)
        {
            // The new list of valid partner (CPUs)
            List<ICoreObject> validPartners = new List<ICoreObject>(10);

            ICoreObject localDevice = localTarget;

            // get the context of the device
            ICoreContext dataspace = localDevice.Context;
            
            // get the parent of the device (normally this is the device container)
            int deviceContainerLinkId = (int)DomainModel.BaseDeviceItemData.LogicalContainer;
            ICoreObject deviceContainer = localDevice.GetLinkedObject((RelationId)deviceContainerLinkId);
             
            foreach (ICoreObject rootObject in dataspace.RootObjects)
            {
                if (rootObject.IsTypeOf(ProjectData.FullName))
                {
                    // Collects all configured devices of the project, then keeps one controlling
                    // target per device.
                    IQueryExpression expr  = rootObject.Context.CreateQuery("USING Siemens.Welrator.HwConfiguration.Model SELECT devices.OBJECTS FROM DERIVED(ConfigDeviceData) devices");
                    using (ICoreObjectCollection collection = rootObject.Context.GetCoreObjectCollection(expr, CollectionFlag.None, true))
                    {
                        for (int i = 0, iCount = collection.Count; i < iCount; i++) 
                        {
                            ICoreObject possibleDevice = collection[i];
                            // The local device's own container never counts as a partner.
                            if (possibleDevice.Equals(deviceContainer) )
                            {
                                //suppress deviceContainer entry (must not be used as target device)
                                continue;
                            }

                            // Skip substitutes (they shall not be considered)
                            if (WizardSubstituteUtilities.IsSubstituteObject(localEvvazaFacade, possibleDevice))
                            {
                                // skip any substitutes as - according to EVVAZA - their content is already covered by the partners
                                // that reference the substitutes.
                                continue;
                            }

                            ICoreObject target = GetTargetFromDevice(possibleDevice, flags);

                            // Skip substitutes (they shall not be considered)
                            if (target == null || WizardSubstituteUtilities.IsSubstituteObject(localEvvazaFacade, target))
                            {
                                // either non-CPU, not relevant or substitute that shall be skipped.
                                continue;
                            }

                            IDeviceItemData targetItemData = target.GetAttributeSet(typeof(IDeviceItemData)) as IDeviceItemData;
                            if (targetItemData != null && targetItemData.InvariantTypeName != null)
                            {
                                if (targetItemData.InvariantTypeName == "OPC Server")
                                {
                                    // An OPC server that supports optimized S7 access is hidden
                                    // from the list.
                                    if (CheckS7OptConfiguration(localTarget, localEvvazaFacade, target))
                                    {
                                        // suppress this from the list
                                        // users should continue to find OPC:
                                        // 1. Downloading this program
                                        // 2. Starting S7Online OPC 
                                        // 3. Launching EVVAZA using context menu
                                        continue;
                                    }
                                }
                            }

                            // otherwise avoid duplicates in list (e.g. CPU 315F returns itself, but it hosts an F-CPU)
                            if (!validPartners.Contains(target))
                            {
                                validPartners.Add(target);
                            }
                        }
                    }
                }
            }
            return validPartners;
        } 

        /// <summary>
        /// Method examines whether a user can access remote partners based on optimized protocol (S7 OPT) or not.
        /// </summary>
        /// <param name="localTarget"></param>
        /// <param name="localEvvazaFacade"></param>
        /// <param name="plc"></param>
        /// <returns></returns>
        internal static bool CheckS7OptConfiguration(ICoreObject localTarget, IEvvazaBasicsFacade localEvvazaFacade, ICoreObject plc)
        {
            if (localTarget == null || localEvvazaFacade == null || plc == null)
            {
                return false;
            }
            ILeanConfigObject targetCpuPartner = localEvvazaFacade.GetLeanConfigObject(plc);
            ILeanConfigObject localCpu         = localEvvazaFacade.GetLeanConfigObject(localTarget);

            if (targetCpuPartner != null && localCpu != null)
            {
                //req81. If the connection partner does not support S7-Optimized Block Access, then no 
                //       S7-Optimized Block Access-connections shall be displayed in the S7
                //       Communication Wizard.

                uint lValue = targetCpuPartner.AttributeAccess.GetAnyAttribute<uint>("ConnCapableS7Opt", new AttributeAccessCode(), 0u);
                uint lValueServer = localCpu.AttributeAccess.GetAnyAttribute<uint>("ConnCapableS7OptServer", new AttributeAccessCode(), 0u);

                string sSubTypeRemotePartner = localCpu.AttributeAccess.GetAnyAttribute<string>("Subtype", new AttributeAccessCode(), string.Empty);

                // The local CPU must be able to serve optimized access, or be a 1500, ET200SP or
                // WinAC 1500 CPU. The partner must also set ConnCapableS7Opt.
                if (
                    (lValueServer != 0)
                                 ||
                    (sSubTypeRemotePartner.StartsWith("S71500.CPU"))
                                 ||
                    (sSubTypeRemotePartner.StartsWith("ET200SP.CPU"))
                                 ||
                    (sSubTypeRemotePartner.StartsWith("PC.CPU.WinAC1500"))
                    )
                {
                    if (lValue != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns matching target node for an interface module (CP/CPU) found on a station level.
        /// </summary>
        /// <param name="node">the interface node (CP,CPU) which is a child of a device's device container</param>
        /// <returns>The submodule (CP/CPU inventory object) for a node.</returns>
        internal static ICoreObject GetSubModuleFromInterfaceNode(ICoreObject node)
        {
            ICoreObject parentSubModule = node?.GetLinkedObject(NodeData.Parent);
            if (parentSubModule == null)
            {
                return null;
            }

            //check if the parent is a submodule (type CPU/CP)
            IDeviceItemData devItem = parentSubModule.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData;
            if (devItem == null)
            {
                return null;
            }
            // DeviceItemType is a bit field; the submodule bit must be set.
            if ((devItem.DeviceItemType & DeviceItemTypeSubmodule) != DeviceItemTypeSubmodule)
            {
                return null;
            }

            return parentSubModule;
        }

        /// <summary>
        /// Returns the rack and slot for a submodul of a station
        /// </summary>
        /// <param name="subModule"></param>
        /// <returns>Rack & Slot combination number</returns>
        internal byte GetRackSlot(ICoreObject subModule)
        {
            if (subModule == null)
                return 0;

            ILeanConfigObject localCpu = m_EvvazaBasicsFacade.GetLeanConfigObject(subModule);
            if (null == localCpu)
                return 0;

            AttributeAccessCode code = new AttributeAccessCode();
            int position = localCpu.AcfManager.AttributeAccess.GetAnyAttribute<int>("PositionNumber", code, -1);

            int rack = 0;

            if (this.ConnectionService != null)
            {
                rack = this.m_ConnService.ConnLinkModel.GetSlotNumber(this.m_ConnService.ConnLinkModel.GetRackForDeviceItem(localCpu));
            }

            // Packs rack and slot into one byte: rack in the upper three bits, slot position in
            // the lower five. Example: rack 1, position 4 gives (1 << 5) | 4 = 36. A rack above 7
            // or a position above 31 overflows the byte. If "PositionNumber" is missing, -1 ORs in
            // every bit, so the result is 255.
            return (byte)((rack << 5) | position);
        }

        /// <summary>
        /// Gets all nodes of the device.
        /// </summary>
        /// <param name="coreObject">The core object containing the nodes</param>
        /// <param name="nodeType">type of node</param>
        /// <returns>List of nodes</returns>
        public static IList<ICoreObject> GetNodes(ICoreObject coreObject, int nodeType)
        {
            // Get all nodes of device Station
            if (coreObject == null)
            {
                return null;
            }
            // Loads its own facade and unloads it after reading the nodes, because the method is
            // static and cannot use the cached instance.
            IWorkingContext ctx = ((IDlc)coreObject.Context).WorkingContext;

            IEvvazaBasicsFacade evvazaBasicsFacade = (IEvvazaBasicsFacade)ctx.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade");

            IEvvazaCoreObjectCollection nodes = evvazaBasicsFacade.LinkNavigator.GetObjects(coreObject, "LinkNavigator", "GetAllNodesStatic");

            if (null == nodes)
                return null;

            // Unload evvazaBasicsFacade 
            if (ctx.DlcManager.Unload(evvazaBasicsFacade))
            {
                evvazaBasicsFacade = null;
            }

            // Checked only after loading the nodes; an unsupported subtype yields an empty list,
            // not null.
            if (!IsSubTypeSupported(coreObject))
            {
                return new List<ICoreObject>();
            }

            return GetNodesByType(nodes, nodeType).ToList();
        }

        /// <summary>
        /// Checks if the sub types of the ICoreObject is supported or not.
        /// </summary>
        /// <param name="coreObject">The core object containing the nodes</param>
        /// <returns>Returns true if the sub types of the ICoreObject is supported</returns>
        private static bool IsSubTypeSupported(ICoreObject coreObject)
        {
            ICoreAttributes attributes = coreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            if (attributes == null)
            {
                return false;
            }

            string subtypeToCompare = attributes.Subtype;
            if (subtypeToCompare == "S7300.Device"
                || subtypeToCompare == "S7300.CPU"
                || subtypeToCompare == "S7400.Device"
                || subtypeToCompare == "S7400.CPU"
                || subtypeToCompare == "S71200.Device"
                || subtypeToCompare == "S71200.CPU"
                || subtypeToCompare == "S71500.Device"
                || subtypeToCompare == "S71500.CPU"
                || subtypeToCompare == "PC.Device"
                || subtypeToCompare == "ET200Pro.Device"
                || subtypeToCompare == "ET200S.Device"
                || subtypeToCompare == "ET200SP.Device"
                || subtypeToCompare == "PC.CPU.WinAC1500"
                || subtypeToCompare == "HMI.Device"
                || subtypeToCompare == "S7400.CP.IE"
                || subtypeToCompare == "S7400.CP.Interface"
                || subtypeToCompare == "ET200S.CPU"
                || subtypeToCompare == "ET200Pro.CPU")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the nodes of the type passed and of the collection of nodes passed
        /// </summary>
        /// <param name="allNodes">The CORE objects containing the nodes and different types of node</param>
        /// <param name="nodeType">The type of the node</param>
        /// <returns>An IEnumerable object containing the nodes of the type</returns>
        private static IEnumerable<ICoreObject> GetNodesByType(IEvvazaCoreObjectCollection allNodes, int nodeType)
        {
            return allNodes.Cast<ICoreObject>().Where(node => NodeMatchesType(node, nodeType));
        }

        /// <summary>
        /// Checks if a node matches the given type
        /// </summary>
        /// <param name="deviceNode">The CORE object containing the node</param>
        /// <param name="nodeType">Type of the node</param>
        /// <returns>True if the node matches the type else returns false</returns>
        private static bool NodeMatchesType(ICoreObject deviceNode, int nodeType)
        {
            // A nodeType of 0 accepts every type. A node must also have a device item with a
            // linked controller.
            if (nodeType != 0)
            {
                if (GetNodeType(deviceNode) != nodeType)
                {
                    return false;
                }
            }

            ICoreObject deviceItem = deviceNode.GetLinkedObject(NodeData.DeviceItem);

            if (null == deviceItem)
            {
                return false;
            }

            ICoreObjectCollection linkedObjects = deviceItem.TryGetLinkedObjects(DeviceItemBaseData.Controller, GetLinkedObjectsFlags.FilterLoadAll);

            return ((linkedObjects != null) && (linkedObjects.Count != 0));
        }

        /// <summary>
        /// Checks if the Interface is hidden or not.
        /// If the Interface is invisible but supports "S7 Communication" then return false else return true
        /// </summary>
        /// <param name="nodeFeatueres">Features of the Ethernet node</param>
        /// <param name="nodeName">Name of the Ethernet node</param>
        /// <returns>If Interface is visible return false else return true</returns>
        internal static bool IsInterfaceHidden(long nodeFeatueres, string nodeName)
        {
            // An invisible interface stays visible when it is the Windows IP stack, or port P1
            // with S7 communication.
            if ((IsNodeInvisible(nodeFeatueres)) && (nodeName != "Windows IP Stack") &&
                (nodeName != "P1" || !IsS7CommunicationSupported(nodeFeatueres)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the Interface is hidden or not.
        /// </summary>
        /// <param name="nodeFeatures">Features of the Ethernet node</param>
        /// <returns>If Interface is visible return false else return true</returns>
        internal static bool IsNodeInvisible(long nodeFeatures)
        {
            return ((nodeFeatures & (long)NodeFeatures.Interface_Invisible) == (long)NodeFeatures.Interface_Invisible);
        }

        /// <summary>
        /// Checks if the Interface supports 'S7 Communication' or not.
        /// </summary>
        /// <param name="nodeFeatures">Features of the Ethernet node</param>
        /// <returns></returns>
        internal static bool IsS7CommunicationSupported(long nodeFeatures)
        {
            return ((nodeFeatures & (long)NodeFeatures.Interface_S7Communication_Supported) == (long)NodeFeatures.Interface_S7Communication_Supported);
        }

        /// <summary>
        /// Gets the interface module for the given IP address
        /// </summary>
        /// <param name="target">Automation object for target CPU</param>
        /// <param name="searchNodeAddress">Search address</param>
        /// <param name="isClusterIp"></param>
        /// <param name="nodeType">Type of Node</param>
        /// <returns>Automation object for interface module</returns>
        internal static ICoreObject GetNodeForAddress(ICoreObject target, byte[] searchNodeAddress, out bool isClusterIp, int nodeType = (int)WizardNodeType.Local)
        {
            // validate input data
            if ((target == null) || (searchNodeAddress == null))
            {
                isClusterIp = false;
                return null;
            }

            bool isHCpu = IsHCpu(target);          
            int addressLength = searchNodeAddress.Length;
            IList<ICoreObject> nodeList = GetNodes(target.GetLinkedObject(DomainModel.BaseDeviceItemData.LogicalContainer), nodeType);

            if (null == nodeList)
            {
                isClusterIp = false;
                return null;
            }

            // now loop through all nodes of the target to find the node that uses the given IP address
            foreach (ICoreObject node in nodeList)
            {
                byte[] sourceNodeAddress = WizardAddressUtilitiesIp.ConvertToByteArray(WizardAddressUtilitiesIp.GetNodeIpAddress(node));

                if (sourceNodeAddress != null)
                {
                    isClusterIp = false;
                    bool invalidAddress = false;
                    int sourceLength = sourceNodeAddress.Length;
                    // compare the node address with the search address
                    for (int idx = 0; idx < sourceLength; idx++)
                    {
                        if (idx < addressLength)
                        {
                            if (sourceNodeAddress[idx] != searchNodeAddress[idx])
                            {
                                invalidAddress = true;
                                isClusterIp = false;
                                break;
                            }
                        }
                    }

                    // For an H-CPU a node also needs a cluster IP that matches the search address.
                    // A node without a cluster IP is skipped, even though its own address matched.
                    if (isHCpu)
                    {
                        if (!invalidAddress)
                        {
                            sourceNodeAddress = WizardAddressUtilitiesIp.ConvertToByteArray(WizardAddressUtilitiesIp.GetNodeClusterIpAddress(node));

                            if (sourceNodeAddress == null)
                            {
                                continue; // Not cluster;  
                            }

                            invalidAddress = false;
                            sourceLength = sourceNodeAddress.Length;
                            // compare the node address with the search address
                            for (int idx = 0; idx < sourceLength; idx++)
                            {
                                
                                if (idx < addressLength)
                                {
                                    if (sourceNodeAddress[idx] != searchNodeAddress[idx])
                                    {
                                        invalidAddress = true;
                                        isClusterIp = false;
                                        break;
                                    }
                                }
                            }
                            // Set even when the cluster comparison failed; the invalidAddress
                            // check below then rejects the node, and the next node resets the
                            // flag.
                            isClusterIp = true;
                       
                        }
                    }

                    if (!invalidAddress)
                    {
                        return node;
                    }
                }
            }

            // ups nothing found
            isClusterIp = false;
            return null;
        }

        /// <summary>
        /// Gets the type of the node passed.
        /// </summary>
        /// <param name="node">The CORE object containing the node</param>
        /// <returns>Returns the type of node passed</returns>
        internal static int GetNodeType(ICoreObject node)
        {
            if (node == null)
            {
                return 0;
            }
            return (node.GetAttributeSet(typeof(INodeData)) as INodeData)?.NodeType ?? 0;
        }

        /// <summary>
        /// Gets the remote interface node addressed by the remote address stored in the local data block
        /// </summary>
        /// <param name="isHInterface"></param>
        /// <returns></returns>
        internal ICoreObject GetRemoteInterfaceNodeFromLocalDbRemoteAddress(out bool isHInterface)
        {
            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;
            if (connectorService == null || connectorService.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                isHInterface = false;
                return null;
            }

            return GetNodeForAddress(connectorService.WizardService.RemoteTarget.Target, connectorService.EditorSupport.DataContainer.DataObjectLocal.GetValue<byte[]>("rem_staddr"), out isHInterface);
        }
        /// <summary>
        /// Creates a ListElementInterface for a given node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="interfaceStringBuilder"></param>
        /// <returns></returns>
        internal WizardListElementInterface CreateInterfaceModuleListElement(ICoreObject node, InterfaceString interfaceStringBuilder, bool UseHInterface)
        {
            if (
                (node == null) ||
                (null == m_EditorSupport.ConnectorService) ||
                (this.m_EvvazaBasicsFacade == null)
                )
            {
                return null;
            }

            // Only consider nodes of CPU or submodules
            if (this.ConnectionService.ConnNavigation.GetNodeCarrier(node) == null)
            {
                return null;
            }

            string label = interfaceStringBuilder(node);
            NamedValueMamber miscAccData = new NamedValueMamber(this.GetMiscAccName(node), label);
            return new WizardListElementInterface(node, miscAccData, UseHInterface);
        }

        /// <summary>
        /// Creates a ListElementInterface for a given node object
        /// </summary>
        /// <param name="node"></param>
        /// <param name="target"></param>
        /// <param name="isHInterface"></param>
        /// <returns></returns>
        internal WizardListElementInterface CreateInterfaceModuleListElement(ICoreObject node, ICoreObject target, bool isHInterface)
        {
            if (node == null)
            {
                return null;
            }
            OUCConnectorService connectorService = (OUCConnectorService)this.m_EditorSupport.ConnectorService;

            if (connectorService == null)
            {
                return null;
            }

            if (m_EvvazaBasicsFacade == null)
            {
                return null;
            }

            // Only consider nodes of CPU or submodules
            if (connectorService.WizardService.Navigation.GetNodeCarrier(node) == null)
            {
                return null;
            }

            string label = InterfaceStringBuilder(node);
            NamedValueMamber miscAccData = new NamedValueMamber(this.GetMiscAccName(node), label);
            return new WizardListElementInterface(node, miscAccData, isHInterface);
        }

        /// <summary>
        /// Gets local-tsap from the interface module
        /// </summary>
        /// <param name="interfaceModuleCoreObject"></param>
        /// <param name="laddr"></param>
        /// <returns></returns>
        internal bool GetLaddrFromInterfaceModule(ICoreObject interfaceModuleCoreObject, out uint laddr)
        {
            if (interfaceModuleCoreObject == null || this.ConnectionService == null)
            {
                laddr = 0;
                return false;
            }
            long[] laddrArr = ConnectionService.ConnObjectUtilities.GetLaddrInterfaceModulNode(interfaceModuleCoreObject);
            // Only a positive first LADDR counts as found.
            if (laddrArr != null && laddrArr[0] > 0)
            {
                laddr = Convert.ToUInt32(laddrArr[0]);
                return true;
            }
            laddr = 0;
            return false;
        }

        /// <summary>
        /// Gets local node id from interface id
        /// </summary>
        /// <param name="interfaceIdSearch"></param>
        /// <param name="target"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        internal ICoreObject GetNodeToLocalDeviceId(int interfaceIdSearch, ICoreObject target, int nodeType)
        {
            if (target == null || interfaceIdSearch < 0 || this.m_EvvazaBasicsFacade == null || nodeType != (int)WizardNodeType.Local)
            {
                return null;
            }

            IList<ICoreObject> nodeList = GetNodes(target, nodeType);

            if (null == nodeList)
            {
                return null;
            }

            int interfaceId = 0;
            AttributeAccessCode attrCode = new AttributeAccessCode();
            foreach (ICoreObject node in nodeList)
            {
                attrCode.Reset();
                IConfigBase leanConfigObject = this.m_EvvazaBasicsFacade.GetConfigObject(node);
                if (null != leanConfigObject)
                {
                    interfaceId = leanConfigObject.AttributeAccess.GetAnyAttribute<int>("NodeDeviceId", attrCode, -1);
                }

                // Only the low byte of NodeDeviceId is compared, because the data block stores the
                // local device id as a single byte. Example: NodeDeviceId 0x0105 matches
                // interfaceIdSearch 5.
                if (interfaceId >= 0 && interfaceIdSearch == (interfaceId & 0xFF))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns Interface node for given laddr
        /// </summary>
        /// <param name="laddrSearch"></param>
        /// <param name="target"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        internal ICoreObject FindInterfaceModuleNodeByLaddrAndType(int laddrSearch, ICoreObject target, int nodeType)
        {
            if (target == null || laddrSearch < 0)
            {
                return null;
            }

            this.GetEvvazaBasicsFacade(((IDlc)target.Context).WorkingContext);

            // for target selection only nodetype Local is allowed
            if (nodeType != (int)WizardNodeType.Local)
            {
                return null;
            }

            IList<ICoreObject> nodeList = GetNodes(target, nodeType);

            if (nodeList == null)
            {
                return null;
            }

            // now loop through all nodes of the target to find the node that uses the given ladder
            foreach (ICoreObject node in nodeList)
            {
                ICoreObject interfaceModuleCoreObject = this.ConnectionService.ConnNavigation.GetNodeCarrier(node);
                if (interfaceModuleCoreObject == null)
                {
                    continue;
                }
                INodeData nodeData = node.GetAttributeSet(typeof(INodeData), false) as INodeData;
                if (nodeData == null)
                {
                    continue;
                }

                interfaceModuleCoreObject = GetSubModuleFromInterfaceNode(node);
                if (interfaceModuleCoreObject == null)
                {
                    continue;
                }

                uint laddr;
                if (GetLaddrFromInterfaceModule(interfaceModuleCoreObject, out laddr)
                    && (laddr == laddrSearch))
                {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns Interface node for given laddr
        /// </summary>
        /// <param name="laddrSearch"></param>
        /// <param name="target"></param>
        /// <param name="isHInterface"></param>
        /// <returns></returns>
        internal ICoreObject FindInterfaceModuleNodeByLaddr(int laddrSearch, ICoreObject target, out bool isHInterface)
        {
            isHInterface = false;

            if (target == null || laddrSearch < 0)
            {
                return null;
            }
            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;
            IList<ICoreObject> nodeList = GetNodes(target, (int)WizardNodeType.Any);

            if (nodeList == null)
            {
                return null;
            }

            // now loop through all nodes of the target to find the node that uses the given LADDR
            foreach (ICoreObject node in nodeList)
            {
                ICoreObject nodeCarrier = this.ConnectionService.ConnNavigation.GetNodeCarrier(node);
                if (nodeCarrier == null)
                {
                    continue;
                }
                INodeData nodeData = node.GetAttributeSet(typeof(INodeData), false) as INodeData;
                if (nodeData == null)
                {
                    continue;
                }

                if (connectorService != null)
                    nodeCarrier = connectorService.WizardService.Navigation.GetSubModule(node);
                if (nodeCarrier == null)
                {
                    continue;
                }
                uint laddr;
                if (GetLaddrFromInterfaceModule(nodeCarrier, out laddr))
                {
                    if (laddr == laddrSearch)
                    {
                        return node;
                    }
                    else if (IsHCpu(nodeCarrier.GetParent()))
                    { 
                        if(IsCorespondingVirtualHInterface(nodeCarrier, laddrSearch))
                        {
                            isHInterface = true;
                            return node;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if the searched laddr (suchLaddr) is corresponding to a virtual H-Interface 
        /// </summary>
        /// <param name="interfaceModule"></param>
        /// <param name="laddrSearch"></param>
        /// <returns></returns>
        internal bool IsCorespondingVirtualHInterface(ICoreObject interfaceModule, int laddrSearch)
        {
           return (LaddrofHInterface(interfaceModule) == laddrSearch);
        }

        /// <summary>
        /// Gets Laddr of h-interface
        /// </summary>
        /// <param name="interfaceModule"></param>
        /// <returns></returns>
        internal uint LaddrofHInterface(ICoreObject interfaceModule)
        {
           ICoreObjectCollection childNodeList = interfaceModule.GetLinkedObjects(DeviceItemBaseData.Children);
            if (childNodeList == null)
            {
                return 0;
            }
            IConfigBase config = null;
            foreach (ICoreObject child in childNodeList)
            {
                config = m_EditorSupport.ConnectorService.WizardService.EvvazaBasicsFacade.GetConfigObject(child);
                // Finds the H-system child by the text of its config object. Without such a child
                // the result is 0.
                if (config.ToString().Contains("HsystemIPRef"))
                {
                    break;
                }
                else 
                {
                    config = null;
                } 
            }
            if (config == null) 
            {
                 return 0;
            }
            // When AsLADDR is missing, the default string "201" is converted, giving 201. A
            // non-numeric string throws.
            return Convert.ToUInt32(config.AttributeAccess.GetAnyAttribute<string>("AsLADDR",
                                                                          new AttributeAccessCode(),
                                                                          "201"));
        }

        /// <summary>
        /// Find the highest node id in 400 advanced cp and returns the node id. 
        /// If there are two node in 400 advanced cp - higher and lower node returns highest node id.
        /// </summary>
        /// <param name="cp400Advanced"></param>
        /// <returns></returns>
        internal int FindHigherNodeIn400AdvancedCp(ICoreObject cp400Advanced)
        {
            if (!IsInterface400CpAdvanced(cp400Advanced))
            {
                return -1;
            }

            IList<ICoreObject> nodesCp400Advanced = GetNodes(cp400Advanced, (int)WizardNodeType.Local);
            int nodeId = -1;
            foreach (ICoreObject node in nodesCp400Advanced)
            {
                int nodeIdFromConfigObj = this.m_EditorSupport.ConnectorService.WizardService.EvvazaBasicsFacade.GetConfigObject(node).AttributeAccess.GetAnyAttribute<int>("NodeDeviceId", new AttributeAccessCode(), -1);
                // Starts at -1, so a CP without nodes, or with no NodeDeviceId set, yields -1.
                if (nodeIdFromConfigObj > nodeId)
                {
                    nodeId = nodeIdFromConfigObj;
                }
            }
            return nodeId;
        }

        /// <summary>
        /// Gets ListElementInterface for the LaddrSearch
        /// </summary>
        /// <param name="laddr"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        internal WizardListElementInterface GetInterfaceListElementByLaddr(int laddr, ICoreObject target)
        {
            if (target == null || laddr < 0)
            {
                return null;
            }

            bool isHInterface = false;
            ICoreObject selectNode = FindInterfaceModuleNodeByLaddr(laddr, target, out isHInterface);
            return ConvertNodeToInterfaceListElement(selectNode, isHInterface);
        }

        /// <summary>
        /// Conversion from an ICoreObject node to a WizardListElementInterface
        /// </summary>
        /// <param name="node"></param>
        /// <param name="isHInterface"></param>
        /// <returns></returns>
        internal WizardListElementInterface ConvertNodeToInterfaceListElement(ICoreObject node, bool isHInterface)
        {
            if (node == null || m_EvvazaBasicsFacade == null)
            {
                return null;
            }

            string label = InterfaceStringBuilder(node);
            NamedValueMamber miscAccData = new NamedValueMamber(this.GetMiscAccName(node), label);
            return new WizardListElementInterface(node, miscAccData, isHInterface);
        }

        /// <summary>
        /// Gets interface the from non typesafe db.
        /// </summary>
        /// <param name="targetPlc">The target PLC.</param>
        /// <param name="dataObject">The block.</param>
        /// <returns></returns>
        internal WizardListElementInterface GetInterfaceFromNonTypesafeDb(ICoreObject targetPlc, IWizardDataObject dataObject)
        {
            if ((targetPlc == null) || (dataObject == null))
            {
                return null;
            }

            if (dataObject.IsTypeSafeDb)
            {
                return null;
            }

            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;
            if (connectorService == null)
            {
                return null;
            }
            IList<ICoreObject> nodeList = GetNodes(targetPlc.GetLinkedObject(DomainModel.BaseDeviceItemData.LogicalContainer), (int)WizardNodeType.Local);

            if (nodeList == null)
            {
                return null;
            }

            if (nodeList.Count == 0)
            {
                return new WizardListElementInterface(WizardInterfaceStatusType.NoNodeFound);
            }

            object oDeviceID = dataObject.GetValue("local_device_id");
            object oOtherStaddr = dataObject.GetValue("next_staddr");
            object oOtherStaddrLen = dataObject.GetValue("next_staddr_len");

            if (((oDeviceID is byte) == false) || ((oOtherStaddr is byte[]) == false) || ((oOtherStaddrLen  is byte) == false))
            {
                return new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
            }

            byte deviceID = (byte)oDeviceID;
            // Only the first byte of next_staddr is used. An empty array throws
            // IndexOutOfRangeException here.
            byte slotID = ((byte[])oOtherStaddr)[0];
            byte slots = (byte)oOtherStaddrLen;

            // The block must name its interface either by device id or by rack/slot, never both
            // and never neither. deviceID 0 needs a non-zero slot and length; a non-zero deviceID
            // needs both to be zero.
            if (((deviceID == 0) && ((slotID == 0) || (slots == 0)))
                || ((deviceID != 0) && ((slotID != 0) || (slots != 0)))
               )
            {
                return new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
            }

            // Only a single-byte slot address is accepted; GetRackSlot below yields one byte to
            // compare against.
            if ((slotID != 0) && (slots != 1))
            {
                return new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
            }

            bool useSlotId = false;
            bool useDeviceId = false;
            ICoreObject coreObject = null;

            // Local device id
            if (deviceID == 0)
            {
                // Target was specified by laddr.
                useSlotId = true;
            }
            else
            {
                // Target was specified by node_id (local device id).
                useDeviceId = true;

                ICoreObject target = targetPlc.GetLinkedObject(DomainModel.BaseDeviceItemData.LogicalContainer);
                // find node from devId
                coreObject = GetNodeToLocalDeviceId((int)deviceID, target, (int)WizardNodeType.Local);

                if (coreObject == null)
                {
                    return new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
                }
            }
            bool useHigherNodeInCase400Cp = false, isHInterface = false;
            if (dataObject.ConnPoint != null)
            {
                var persistentData = WizardAttributeUtilities.GetPersistentExpandoAttributeValue(dataObject.ConnPoint, "IsUsingHigherNode");
                if (persistentData != null)
                    useHigherNodeInCase400Cp = (bool)persistentData;
            }
                // Returns on the first node that passes the filters; later nodes are never
                // checked.
                foreach (ICoreObject node in nodeList)
            {
                    if (GetNodeType(node) != (int)WizardNodeType.Local)
                {
                    continue;
                }

                    if (useDeviceId && !Object.Equals(coreObject, node))
                {
                    continue;
                }

                    ICoreObject interfaceModuleCoreObject = connectorService.WizardService.Navigation.GetNodeCarrier(node);

                    if (interfaceModuleCoreObject == null)
                {
                    continue;
                }

                    if (useSlotId && (GetRackSlot(interfaceModuleCoreObject) != slotID))
                {
                        continue;
                }

                    // A 400 advanced CP carries two local nodes. The persisted "IsUsingHigherNode"
                    // flag picks which one the block refers to: the node with the highest
                    // NodeDeviceId, or the other one.
                    if (IsInterface400CpAdvanced(interfaceModuleCoreObject))
                    {
                        int higherNodeId = FindHigherNodeIn400AdvancedCp(interfaceModuleCoreObject);
                        int currentNodeId = GetNodeId(node, m_EditorSupport.ConnectorService.WizardService.EvvazaBasicsFacade);
                        if (!useHigherNodeInCase400Cp && currentNodeId == higherNodeId)
                    {
                            continue;
                    }
                        if (useHigherNodeInCase400Cp && currentNodeId != higherNodeId)
                    {
                        continue;
                    }
                        return ConvertNodeToInterfaceListElement(node, false);
                }
                    else
                    {
                        uint lAddrPnInterface;
                        GetLaddrFromInterfaceModule(node.GetParent(), out lAddrPnInterface);
                        // On an H-CPU the interface counts as the virtual H-interface when its
                        // laddr equals the laddr of the HsystemIPRef child. The return value of
                        // GetLaddrFromInterfaceModule is ignored, so a failed lookup leaves 0 for
                        // the comparison.
                        if (IsHCpu(targetPlc) && LaddrofHInterface(node.GetParent()) == lAddrPnInterface)
                        {
                            isHInterface = true;
                        }

                        return ConvertNodeToInterfaceListElement(node, isHInterface);
                    }
                }
            
            return new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
        }

        /// <summary>
        /// Get the node id of the interface
        /// </summary>
        /// <param name="node"></param>
        /// <param name="evvazaBasicsFacade"></param>
        /// <returns></returns>
        internal static int GetNodeId(ICoreObject node, IEvvazaBasicsFacade evvazaBasicsFacade)
        {
            if (node == null)
            {
                return -1;
            }

            IConfigBase interfaceModuleCoreObject = evvazaBasicsFacade.GetConfigObject(node);

            if (interfaceModuleCoreObject == null)
            {
                return -1;
            }

            return interfaceModuleCoreObject.AttributeAccess.GetAnyAttribute<int>("NodeDeviceId", new AttributeAccessCode(), -1);
        }

        /// <summary>
        /// This method gets the sub type string of the interface module passed as argument
        /// </summary>
        /// <param name="interfaceModule">The CORE object containing the interface module</param>
        /// <returns>Returns sub type string of the interface module</returns>
        internal static string GetInterfaceTypeString(ICoreObject interfaceModule)
        {
            if (interfaceModule == null)
            {
                return String.Empty;
            }

            ICoreAttributes attributes = interfaceModule.GetAttributeSet(typeof(ICoreAttributes), false) as ICoreAttributes;

            if (attributes != null)
            {
                return attributes.Subtype;
            }

            return String.Empty;
        }
        
        /// <summary>
        /// This method checks if the interface is a CP400 or CP300 or CP1200 or CP1500
        /// </summary>
        /// <param name="interfaceModule">The CORE object containing the interface module</param>
        /// <returns>Returns true if the interface is a CP400 or CP300 or CP1200 or CP1500</returns>
        internal static bool IsInterfaceCp(ICoreObject interfaceModule)
        {
            if (interfaceModule == null)
            {
                return false;
            }

            string subType = (interfaceModule.GetAttributeSet(typeof(ICoreAttributes), false) as ICoreAttributes).Subtype;

            if (subType.StartsWith("S7400.CP.", true, CultureInfo.InvariantCulture)
                || subType.StartsWith("S7300.CP.", true, CultureInfo.InvariantCulture)
                || subType.StartsWith("S71500.CP.", true, CultureInfo.InvariantCulture)
                || subType.StartsWith("S71200.CP.", true, CultureInfo.InvariantCulture))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method checks if the interface is a CP400
        /// </summary>
        /// <param name="interfaceModule">The CORE object containing the interface module</param>
        /// <returns>Returns true if the interface is a CP400</returns>
        internal static bool IsInterface400Cp(ICoreObject interfaceModule)
        {
            if (interfaceModule == null)
            {
                return false;
            }

            string subType = (interfaceModule.GetAttributeSet(typeof(ICoreAttributes), false) as ICoreAttributes).Subtype;

            if (subType.StartsWith("S7400.CP.", true, CultureInfo.InvariantCulture))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method checks if the interface is a CP400 advanced
        /// </summary>
        /// <param name="interfaceModule">The CORE object containing the interface module</param>
        /// <returns>Returns true if the interface is a CP400 advanced</returns>
        internal static bool IsInterface400CpAdvanced(ICoreObject interfaceModule)
        {
            if (interfaceModule == null)
            {
                return false;
            }

            if (!IsInterface400Cp(interfaceModule))
            {
                return false;
            }

            // CP400 has 1 hardware node, CP400 advanced has 2 hardware nodes
            return (GetNodes(interfaceModule, (int)WizardNodeType.Local).Count >= 2);
        }

        /// <summary>
        /// Compares a firmware version in the pattern "V&lt;major&gt;.&lt;minor&gt;" with the given major and minor version.
        /// </summary>
        /// <param name="fwVersion">The firmware version.</param>
        /// <param name="versionHigh">The major version to compare with.</param>
        /// <param name="versionLow">The minor version to compare with.</param>
        /// <returns>
        /// -1 if the version is older or invalid, 0 if it is equal, 1 if it is newer.
        /// </returns>
        internal static int CheckFwVersionHiLo(string fwVersion, int versionHigh, int versionLow)
        {
            if (fwVersion.IsNullOrEmpty())
            {
                return -1;
            }
            // Accepts only the form "V<major>.<minor>", for example "V4.1". "V4.1.2" or "4.1" fail
            // the match and return -1, the same as an older version.
            Regex rx = new Regex(@"^V(\d+)[.](\d+)$");

            Match m = rx.Match(fwVersion);
            if (m.Success && m.Groups.Count == 3)
            {
                if (int.Parse(m.Groups[1].ToString()) < versionHigh)
                {
                    return -1;// Version too old
                }
                else if (int.Parse(m.Groups[1].ToString()) > versionHigh)
                {
                    return 1;// Major version newer
                }
                else
                {
                    // Major version is exactly equal, compare minor version:
                    if (int.Parse(m.Groups[2].ToString()) < versionLow)
                    {
                        return -1;// Version too old
                    }
                    else if (int.Parse(m.Groups[2].ToString()) > versionLow)
                    {
                        return 1;// Minor version newer
                    }
                    else
                    {
                        return 0;// Version minor version is exactly equal
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Determines if the target is supported
        /// </summary>
        /// <param name="checkPlc">The check PLC.</param>
        /// <returns>
        /// 	<c>true</c> if the target is supported; otherwise, <c>false</c>.
        /// </returns>
        internal static bool CpuSupportsConfiguredConnections(ICoreObject checkPlc)
        {
            // H-CPUs are excluded from configured connections, although the adapter still shows
            // for them.
            return IsCpuTypeBase1500(checkPlc) && !IsHCpu(checkPlc);
        }

        /// <summary>
        /// Determines if configured connections need to be displayed
        /// </summary>
        /// <param name="checkPlc">The check PLC.</param>
        /// <returns>
        /// 	<c>true</c> if the target is a 1500 based CPU;
        /// </returns>
        internal static bool ConfiguredConnectionsAdapterVisible(ICoreObject checkPlc)
        {
            return IsCpuTypeBase1500(checkPlc);
        }
      
      /// <summary>
      /// Determines if the target is HCPU
      /// </summary>
      /// <param name="checkPlc">The check PLC.</param>
      /// <returns>
      /// 	<c>true</c> if the target is HCpu; otherwise, <c>false</c>.
      /// </returns>
      internal static bool IsHCpu(ICoreObject checkPlc)
      {
         if (checkPlc == null)
         {
            return false;
         }
         IConnService evvazaConnService = GetConnService(checkPlc.GetWorkingContext());
         IConfigBase target = evvazaConnService.EvvazaBasicsFacade.GetConfigObject(checkPlc);
         return evvazaConnService.ConnObjectUtilities.IsHCpu(target);
      }

        /// <summary>
        /// Determines if the IP address is actively carrying the cluster IP of the connected H-CPU
        /// </summary>
        /// <param name="checkNode">CN node to be checked</param>
        /// <returns>True if given address is actively used for cluster IP of the CPU</returns>
        internal static bool IsClusterIpActive(ICoreObject checkNode)
        {
            IConnService connService = GetConnService(checkNode.GetWorkingContext());
            if (connService == null)
            {
                return false;
            }

            IConfigBase configObject = connService.EvvazaBasicsFacade.GetConfigObject(checkNode);
            if (configObject == null)
            {
                return false;
            }

            return configObject.AttributeAccess.GetAnyAttribute<bool>("NodeClusterUsed", new AttributeAccessCode(), false);
        }

        /// <summary>
        /// Determines if the target CPU supports operation with type safe DBs
        /// </summary>
        /// <param name="checkPlc">The CORE object containing the CPU</param>
        /// <returns></returns>
        internal static bool CpuSupportsTypeSafeDBs(ICoreObject checkPlc)
        {
            // All the 1500 CPUs support type safe database operation
            if (IsCpuTypeBase1500(checkPlc))
            {
                return true;
            }

            // The 1200 require V4.1 or higher and Visu library V4.0 or higher
            if (!IsCpuTypeBase1200(checkPlc) || (CheckFwVersionHiLo(GetFwVersion(checkPlc), 4, 1) < 0))
            {
                return false; 
            }
            ILibraryVersionService libraryVersionService = ((IDlc)checkPlc.Context).WorkingContext.DlcManager.Load(
                "Siemens.Welrator.PlcLanguages.BlockLogic.LibraryVersionService") as ILibraryVersionService;
            if (libraryVersionService == null)
            {
                return false;
            }
            // if visu library is not used then a standard DB can be used
            var libString = libraryVersionService.GetVisualizationLibDisplayVersionByLibGuid(
                       checkPlc, new Guid("7F9AC48B-FE0F-4F09-A48F-B98017BE6FB3"));
            if (libString.IsNullOrEmpty())
            {
                return false;
            }
            // The leading "V" is removed before Version.TryParse, so "V4.0" parses as 4.0. A
            // display version with a single number fails the parse.
            if(!ConvertDisplayVersion2Version(libString, out var libVersion))
            {
                return false;
            }
            return (libVersion.Major >= 4);
        }

        /// <summary>
        /// Determines if the interface of the device supports programmed multi-cast
        /// </summary>
        /// <param name="checkPlc">The check PLC.</param>
        /// <returns>
        ///   <c>true</c> if the target is supported; otherwise, <c>false</c>.
        /// </returns>
        internal static bool CpuNativeInterfaceSupportsProgrammedMulticast(ICoreObject checkPlc)
        {
            if (checkPlc == null)
            {
                return false;
            }

            if (!IsCpuTypeBase1500(checkPlc))
            {
                return false;
            }

            if (CheckFwVersionHiLo(GetFwVersion(checkPlc), 2, 1) < 0)
            {
                return false; 
            }

            return true;
        }

        /// <summary>
        /// Converts the display version Vx.y to a version.
        /// </summary>
        /// <param name="displayVersion"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        internal static bool ConvertDisplayVersion2Version(string displayVersion, out Version version)
        {
            // Removes every "V", not only a leading one, and throws on a null string.
            displayVersion = displayVersion.Replace("V", string.Empty);
            return Version.TryParse(displayVersion, out version);
        }

        /// <summary>
        /// Checks if both local and remote supports ISO on TCP
        /// </summary>
        /// <returns></returns>
        internal bool LocalAndRemotePartnerFirmwareSupportsIsoOnTcp()
        {
            bool isIsoOnTcpSupported = CpuSupportsIsoOnTcp(this.m_EditorSupport.DataContainer.LocalTarget);
            var remoteCpu = this.m_EditorSupport.DataContainer.RemoteTarget.Target;
            if (isIsoOnTcpSupported)
            {
                isIsoOnTcpSupported = CpuSupportsIsoOnTcp(remoteCpu);
            }

            return isIsoOnTcpSupported;
        }

        /// <summary>
        /// Check if ISO on TCP supported for target CPU
        /// </summary>
        /// <param name="targetCpu"></param>
        /// <returns></returns>
        private static bool CpuSupportsIsoOnTcp(ICoreObject targetCpu)
        {
            // On other target types support is guaranteed
            if (targetCpu == null || !IsCpuTypeBasePc(targetCpu))
            {
                return true;
            }

            bool isIsoOnTcpSupported = true;

            // If target is WinLC, CPU, support must be checked
            if (IsCpuTypeBaseWinLc(targetCpu))
            {
                // WinLC needs V4.6 or newer; S7mEC needs V1.2 or newer.
                isIsoOnTcpSupported = (CheckFwVersionHiLo(GetFwVersion(targetCpu), 4, 6) >= 0);
            }

            // If target is WinLC/WelratorS7-mEC, CPU, support must be checked
            if (IsCpuTypeBaseS7mEc(targetCpu))
            {
                isIsoOnTcpSupported = isIsoOnTcpSupported && (CheckFwVersionHiLo(GetFwVersion(targetCpu), 1, 2) >= 0);
            }
            return isIsoOnTcpSupported;
        }

        /// <summary>
        /// Gets the subtype of the connector service
        /// </summary>
        /// <param name="connector">The connector whose subtype has to be returned</param>
        /// <returns>The subtype of the connector as string</returns>
        internal static string GetSubTypeAsString(ICoreObject connector)
        {
            if (connector == null)
            {
                return String.Empty;
            }

            ICoreAttributes attribs = (connector.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes);
            if (attribs == null)
            {
                return String.Empty;
            }

            return attribs.Subtype;
        }
        /// <summary>
        /// Gets firmware version of device.
        /// </summary>
        /// <param name="coreObject">core object with device item data attributes</param>
        /// <returns>returns the firmware version</returns> 
        internal static string GetFwVersion(ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return String.Empty;
            }
            var deviceItem = (coreObject.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData);
            if (deviceItem == null)
            {
                return String.Empty;
            }
            return deviceItem.FwVersion;
        }

        internal static bool AllowToUseRemotePort(ICoreObject target, WizardConnectionType connType, bool activeEst)
        {
            // The remote port is not available for UDP. For other protocols than TCP or for active connection establishment
            // it can be used; for passive TCP it is not available on S7-300 CPUs below V3.2 and on S7-1200 CPUs
            if (target != null && connType != WizardConnectionType.UDP)
            {
                // Non-bitwise OR: this is true for any protocol other than TCP, or for active
                // establishment. Only passive TCP continues to the firmware and family checks
                // below.
                if (!(connType == WizardConnectionType.TCP) | activeEst)
                    return true;

                Version targetCPUVersion;
                // A version that does not parse after stripping the leading 'V' skips the 300
                // firmware check, and the result then depends only on the 1200 check.
                if (IsCpuTypeBase300(target) && Version.TryParse(GetFwVersion(target).TrimStart('V'), out targetCPUVersion))
                {
                    if (targetCPUVersion < new Version("3.2"))
                    {
                        return false;
                    }
                }

                return !IsCpuTypeBase1200(target);
            }
            return false;
        }

         /// <summary>
        /// Determines whether [is CPU type base PC] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        ///   <c>true</c> if [is CPU type base PC] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBasePc(ICoreObject target)
        {
            return IsCpuTypeBasePc(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified subtype is supported
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        ///	<c>true</c> if the specified subtype is supported; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBasePc(string subtype)
        {
            return (subtype == "PC.CPU.S7mEC"
                     || subtype == "PC.CPU.WinLC");
        }

         /// <summary>
        /// Determines whether [is CPU type base s7 M EC] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base s7 M EC] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseS7mEc(ICoreObject target)
        {
            return IsCpuTypeBaseS7mEc(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether [is CPU type base S7 mEC] [the specified subtype].
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base S7 mEC] [the specified subtype]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseS7mEc(string subtype)
        {
            return subtype == "PC.CPU.S7mEC";
        }

        /// <summary>
        /// Determines whether [is CPU type base win lc] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base win lc] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseWinLc(ICoreObject target)
        {
            return IsCpuTypeBaseWinLc(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether [is CPU type base win lc] [the specified subtype].
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base win lc] [the specified subtype]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseWinLc(string subtype)
        {
            return subtype == "PC.CPU.WinLC";
        }

        /// <summary>
        /// Determines whether [is CPU type base300] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base300] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase300(ICoreObject target)
        {
            return IsCpuTypeBase300(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified subtype is cpu type base300.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if the specified subtype is cpu type base300; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase300(string subtype)
        {
            return (subtype == "S7300.CPU"
                    ||  subtype == "S7300.CPU.Unspecific"
                    ||  subtype == "ET200Pro.CPU"
                    ||  subtype ==  "ET200Pro.CPU.Unspecific"
                    || subtype == "ET200S.CPU"
                    || subtype == "ET200S.CPU.Unspecific");
        }

            /// <summary>
        /// Determines whether [is CPU type base400] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base400] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase400(ICoreObject target)
        {
            return IsCpuTypeBase400(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified subtype is cpu type base400.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if the specified subtype is cpu type base400; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase400(string subtype)
        {
            return subtype == "S7400.CPU" || subtype == "S7400.CPU.Unspecific";
        }

        /// <summary>
        /// Determines whether [is CPU type base1200] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base1200] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase1200(ICoreObject target)
        {
            return IsCpuTypeBase1200(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified subtype is cpu type Base1200.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if the specified subtype is cpu type Base1200; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase1200(string subtype)
        {
            return subtype == "S71200.CPU" || subtype == "S71200.CPU.Unspecific";
        }

            /// <summary>
        /// Determines whether [is CPU type base1500] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base1500] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase1500(ICoreObject target)
        {
             return IsCpuTypeBase1500(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified target is cpu type WinAC 1500.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        ///	<c>true</c> if the specified target is cpu type WinAC 1500; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseWinAc1500(ICoreObject target)
        {
            return IsCpuTypeBaseWinAc1500(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether the specified subtype is cpu type Base1500.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        ///	<c>true</c> if the specified subtype is cpu type Base1500; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBase1500(string subtype)
        {
            return ((subtype == "S71500.CPU") || (subtype == "S71500.CPU.Unspecific")
                || (IsCpuTypeBaseWinAc1500(subtype))
                || (IsCpuTypeBaseEt200Sp(subtype))
                );
        }

        /// <summary>
        /// Determines whether the specified target is cpu type base et200 SP.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if the specified target is cpu type base et200 SP; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseEt200Sp(ICoreObject target)
        {
            return IsCpuTypeBaseEt200Sp(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether [is CPU type base win ac 1500] [the specified subtype].
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if [is CPU type base win ac 1500] [the specified subtype]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseWinAc1500(string subtype)
        {
            return subtype == "PC.CPU.WinAC1500";
        }

        /// <summary>
        /// Determines whether the specified subtype is cpu type base et200 SP.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if the specified subtype is cpu type base et200 SP; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsCpuTypeBaseEt200Sp(string subtype)
        {
            return (subtype == "ET200SP.CPU" || subtype == "ET200SP.CPU.Unspecific");
        }

        /// <summary>
        /// Determines whether [is system classic] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is system classic] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsSystemClassic(ICoreObject target)
        {
            if (target == null)
            {
                return false;
            }
            return IsSystemClassic(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether [is system classic] [the specified subtype].
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if [is system classic] [the specified subtype]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsSystemClassic(string subtype)
        {
            return (IsCpuTypeBase300(subtype)
                || IsCpuTypeBase400(subtype)
                || IsCpuTypeBasePc(subtype)
                );
        }

        /// <summary>
        /// Determines whether [is system plus] [the specified target].
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// 	<c>true</c> if [is system plus] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsSystemPlus(ICoreObject target)
        {
            if (target == null)
            {
                return false;
            }

            return IsSystemPlus(GetSubTypeAsString(target));
        }

        /// <summary>
        /// Determines whether [is system plus] [the specified subtype].
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        /// <returns>
        /// 	<c>true</c> if [is system plus] [the specified subtype]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsSystemPlus(string subtype)
        {
            return (IsCpuTypeBase1200(subtype) || IsCpuTypeBase1500(subtype) || subtype == "WINS71500.CPU");
        }

        /// <summary>
        /// Returns the selected interface or the interface used by the Service.
        /// </summary>
        /// <param name="isLocal">True if the Service is TRCVService or FETCHService. False if the Service is TSENDService or WRITEService</param>
        /// <param name="interfaceListElement">The value from Combobox</param>
        /// <returns>The selected interface or the interface used by the Service</returns>
        private ICoreObject GetInterface(bool isLocal, WizardListElementInterface interfaceListElement)
        {
            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;

            if (null == connectorService)
            {
                return null;
            }

            if (interfaceListElement != null)
            {
                return connectorService.WizardService.Navigation.GetNodeCarrier(interfaceListElement.Node);
            }
            else
            {

                // Get the interface module of the CPU (Local Target)
                return WizardBlockService.GetInterfaceModule(connectorService.WizardService, isLocal);
            }

        }

        /// <summary>
        /// Checks whether the local interface can be used for the selected remote target type
        /// </summary>
        /// <returns></returns>
        internal bool CheckLocalInterface()
        {
            return this.CheckLocalInterface(null);
        }
      
        internal bool CheckLocalInterface(WizardListElementInterface interfaceListElement)
        {
            WizardConnectorServiceBase connectorService = this.m_EditorSupport.ConnectorService;

            if (null == connectorService)
            {
                return false;
            }

            ICoreObject targetInterfaceModule = this.GetInterface(true, interfaceListElement);

            // Prevent unsupported connections. Currently multicast and broadcast only support a limited
            // and well defined set of IP based CPs.

            switch (connectorService.WizardService.RemoteTarget.TargetType)
            {
                case WizardControllerTargetType.Multicast:
                    // Must either be controller supporting programmed Multicast ...
                    if (WizardUtilities.CpuNativeInterfaceSupportsProgrammedMulticast(connectorService.EditorSupport.DataContainer.LocalTarget))
                    {
                        return true;
                    }

                    // ...or a CP that supports multicast/broadcast
                    if (WizardUtilities.IsInterfaceCp(targetInterfaceModule))
                    {
                        // CP must be Ethernet capable, since we only have TCP, UDP and iso-on-tcp and we are about
                        // to check that FW supports ISO-on-UDP.
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case WizardControllerTargetType.Specific:


                    if ((WizardUtilities.IsCpuTypeBase400(connectorService.EditorSupport.DataContainer.LocalTarget))
                        || (WizardUtilities.IsCpuTypeBase300(connectorService.EditorSupport.DataContainer.LocalTarget)))
                    {
                        // On a 300 or 400 CPU, a CP interface only accepts ISO on TCP for specific
                        // partners.
                        if ((WizardUtilities.IsInterfaceCp(targetInterfaceModule)) && (connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal != null) && ((WizardConnectionType)connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype")) != WizardConnectionType.ISOonTCP)
                        {
                            return false;
                        }
                    }

                    break;
                case WizardControllerTargetType.Broadcast:
                    if (interfaceListElement == null)
                    {
                        return false;
                    }

                    // For broadcast the selected node must not itself be a broadcast node.
                    return (WizardUtilities.GetNodeType(interfaceListElement.Node) != (int)WizardNodeType.Broadcast);
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the remote interface can be used for the selected remote target type
        /// </summary>
        /// <param name="interfaceListElement">The selected interface</param>
        /// <returns></returns>
        internal bool CheckRemoteInterface(WizardListElementInterface interfaceListElement)
        {
            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;

            if (null == connectorService)
            {
                return false;
            }

            ICoreObject targetInterfaceModule = this.GetInterface(false, interfaceListElement);

            switch (connectorService.WizardService.RemoteTarget.TargetType)
            {
                case WizardControllerTargetType.Specific:
                    if ((WizardUtilities.IsCpuTypeBase400(connectorService.EditorSupport.DataContainer.RemoteTarget.Target))
                        || (WizardUtilities.IsCpuTypeBase300(connectorService.EditorSupport.DataContainer.RemoteTarget.Target)))
                    {
                        if ((WizardUtilities.IsInterfaceCp(targetInterfaceModule)) && (connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal != null) && ((WizardConnectionType)connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype")) != WizardConnectionType.ISOonTCP)
                        {
                            return false;
                        }
                    }

                    break;
                case WizardControllerTargetType.Multicast:
                    return WizardUtilities.IsInterfaceCp(targetInterfaceModule);

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Retrieves the DLC version which can be used for compatibility, i.e. against the version
        /// of the project.
        /// If the return value is null, a default value should be used (typically the current version).
        /// </summary>
        /// <param name="workingContext">Working context for checking compatibility</param>
        /// <returns>DLC version to check compatibility against</returns>
        public static DlcVersion GetCompatibilityVersion(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            string scopeString = workingContext.Scope;

            // protect against incorrect usage by outside callers and automated testing
            if ((scopeString != "Project") && (scopeString != "Conversion") 
                && (scopeString != "OnlineProject") && (scopeString != "LifeList"))
            {
                throw new ArgumentException("Can only work in a Project/OnlineProject working context, during conversion, or while in LifeList.", "workingContext");
            }

            IReleaseManagementService releaseService =
                workingContext.DlcManager.Load(SReleaseManagementService) as IReleaseManagementService;

            if (releaseService != null)
            {
                // Every project version from 13 on maps to 13, and anything below maps to 12.
                // Minor parts are given as -1.
                if (releaseService.ProjectCompatibilityVersion.Major >= 13)
                    return new DlcVersion(13, -1, -1, -1);
                else
                    return new DlcVersion(12, -1, -1, -1);// Take care that the Compatibilityversion doesn't be the model version
            }
            else
            {
                throw new InvalidOperationException(String.Format("Cannot load {0}", SReleaseManagementService));
            }
        }

        /// <summary>
        /// This method escapes a string to give a string which can be saved into the Backpack of the node.
        /// This escaping is necessary as the zero-character and the separating ('|') character are not allowed to occur
        /// within attribute values in the backpack. 
        /// As the separating character is '|', '|' will be converted to "\p". The '\' character is converted to "\\"
        /// The '"' is converted to "\q" (Windows can't handle connection paths with " within it))
        /// </summary>
        /// <param name="attributes">string (normally the connection-path) to be escaped</param>
        /// <returns>escaped string</returns>
        public static string EscapeCharactersForBackPack(string attributes)
        {
            if (attributes == null)
            {
                return null;
            }
            StringBuilder escapedString = new StringBuilder();
            foreach (Char ch in attributes)
            {
                // The backslash must be escaped as well, so that "\p" and "\q" written here cannot
                // be confused with literal text after unescaping. Example: a|"b becomes a\p\qb.
                switch (ch)
                {
                    case '\\':
                        escapedString.Append("\\\\");
                        break;
                    case '\"':
                        escapedString.Append("\\q");
                        break;
                    case '|':
                        escapedString.Append("\\p");
                        break;
                    default:
                        escapedString.Append(ch);
                        break;
                }
            }
            return escapedString.ToString();
        }

        /// <summary>
        /// This method unescapes a string of the backpack attributes to give back the connection-path attribute.
        /// This unescaping is done as the zero-character and the separating ('|') character are not allowed to occur
        /// within attribute values in the backpack. 
        /// As the separating character is '|', '|' will be converted to "\p". The '\' character is converted to "\\"
        /// </summary>
        /// <param name="attributes">string (normally the connection-path) to be unescaped</param>
        /// <returns>unescaped string</returns>
        public static string UnEscapeCharactersForBackPack(string attributes)
        {
            if (attributes == null)
            {
                return null;
            }
            StringBuilder unEscapedString = new StringBuilder();
            for (int i = 0; i < attributes.Length; i++)
            {
                char newChar = attributes[i];
                // A backslash starts a two-character escape: "\\" gives '\', "\p" gives '|', and
                // any other second character gives '"'. This mirrors EscapeCharactersForBackPack,
                // where '"' becomes "\q". A trailing lone backslash is dropped.
                if (newChar == '\\')
                {
                    i++;
                    if (i >= attributes.Length)
                    {
                        continue;
                    }
                    newChar = attributes[i];
                    switch (newChar)
                    {
                        case '\\':
                            unEscapedString.Append(newChar);
                            break;
                        case 'p':
                            unEscapedString.Append('|');
                            break;
                        default:
                            {
                                unEscapedString.Append('"');
                                break;
                            }
                    }
                }
                else
                {
                    unEscapedString.Append(newChar);
                }
            }
            return unEscapedString.ToString();
        }

        /// <summary>
        /// Sets the subtype of the automation object
        /// </summary>
        /// <param name="dbCoreObject">The object whose subtype has to be set</param>
        internal void SetDbSubtype(ICoreObject dbCoreObject)
        {
            if (dbCoreObject == null)
            {
                return;
            }
            if (m_WorkingContext == null)
            {
                return;
            }
            string subType;
            if (!WizardBlockUtilities.IsSubtypeSetNeeded(dbCoreObject, out subType))
            {
                return;
            }

            // Skipped while the undo manager forbids model changes.
            if (this.IsUndoContext(m_WorkingContext))
            {
                return;
            }

            ICommandProcessor proc = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            if (proc == null)
            {
                return;
            }

            ICommand command = proc.CreateCommand("Wizard.SetDBSubtype");
            command.Arguments.Add("ICoreObject", dbCoreObject);
            command.CommandTarget = this.m_EditorSupport.ConnectorService;
            proc.Execute(command);
        }
      
        /// <summary>
        /// Gets the connection db type for protocol.
        /// </summary>
        /// <param name="service">The service instance</param>
        /// <param name="connType">Type of the connection.</param>
        /// <returns>Returns the connection type of the TCON_IP_RFC, TCON_IP_v4, GLOBAL and TCON_ISOnative</returns>
        internal static string GetConnDbTypeForProtocol(ITService service, WizardConnectionType connType)
        {
            IWizardDataContainer container = service.EditorSupport.DataContainer;
            ICoreObject target = container.LocalTarget;

            // If no support of type safe DBs, then only classic DB is allowed.
            if (CpuSupportsTypeSafeDBs(target) == false)
            {
                if (IsSystemClassic(target))
                {
                    return "TCON_Par";
                }
                else
                {
                    return "TCON_Param";
                }
            }

            // If user has selected Coordinated DB with Type Safe DB, then TCON_Configured is used. 
            // Otherwise let some other criteria decide weather TCON_IP_RFC, TCON_IP_v4, TCON_ISOnative or GLOBAL is used.
            if (container.ConfigurationMode == WizardConfigurationModeType.UseProgrammableDataBlocks)
            {
                switch (connType)
                {
                    case WizardConnectionType.ISOonTCP:
                        return "TCON_IP_RFC";

                    case WizardConnectionType.TCP:
                        return "TCON_IP_v4";

                    case WizardConnectionType.UDP:
                        // TCON_Info_Support has its own criteria
                        if (service.EditorSupport is TCON_Support)
                        {
                            return "TCON_IP_v4";
                        }
                        else // General use open (T)SEND/(T)RECV is based on GLOBAL
                        {
                            return "GLOBAL";
                        }

                    case WizardConnectionType.ISO:
                        return "TCON_ISOnative";                    
                }
            }
            else // Coordinated with less restrictive CN module (avoid TCON_IP_RFC or TCON_IP_v4 to survive reset/memory deletion) 
            {
                if (connType == WizardConnectionType.UDP && !(service.EditorSupport is TCON_Support))
                {
                    return "GLOBAL";
                }
                else
                {
                    return "TCON_Configured";
                }
            }

            // Reached only for connection types not listed in the switch.
            return String.Empty;    // Error
        }

        /// <summary>
        /// Sets the communication block database Auto Delete Option.
        /// </summary>
        /// <param name="communicationBlockDb">Communication block database core object.</param>
        /// <param name="enabled">Auto Delete option state.</param>
        internal static void SetAutoDeleteDb(ICoreObject communicationBlockDb, bool enabled)
        {
            // Negate the "Enabled" flag as, the inverse logic is used in Service Data
            if (communicationBlockDb == null)
            {
                return;
            }
            var block = communicationBlockDb.GetBusinessLogicBlock() as IBlock;
            // The stored flag is the inverse of "auto delete"; GetAutoDeleteDb inverts it back. A
            // missing flag reads as enabled.
            block?.SetExpandoBlockAttribute("NeverRemoveFromSystemFolder", !enabled);
        }

        /// <summary>
        /// Gets the communication block database AutoDelete Option.
        /// </summary>
        /// <param name="communicationBlockDb">Communication block database core object.</param>
        /// <returns>AutoDelete option state.</returns>
        internal static bool GetAutoDeleteDb(ICoreObject communicationBlockDb)
        {
            if (communicationBlockDb == null)
            {
                return true;
            }
            var block = communicationBlockDb.GetBusinessLogicBlock() as IBlock;
            object value = block?.GetExpandoBlockAttribute("NeverRemoveFromSystemFolder");
            if (value == null)
            {
                return true;
            }
            // Negate the "Value" flag as, the inverse logic is used in Service Data
            return !((bool)value);
        }
      
       /// <summary>
       /// Get Used Target IDs
       /// </summary>
       /// <param name="udts">The data blocks to investigate</param>
       /// <param name="referenceBlock">Block to be ignored</param>
       /// <returns></returns>
      internal static IList<int> GetUsedTargetIDs(List<ICoreObject> udts, ICoreObject referenceBlock)
      {
            IList<int> targetIds = new List<int>();

            if (udts == null)
            {
                return targetIds;
            }

            // Investigate ID database variable of UDT
            foreach (ICoreObject udt in udts)
            {
               // Get the current member of parameter in UDT data block:
               if ((udt != null) && (!Object.Equals(referenceBlock, udt)))
               {
                   Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView memberView = udt.GetService<Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView>();

                  Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessPath member = new Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessPath() {{ "ID" }};

                   Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessResult result = memberView.Lookup(member);

                   // The ID is first looked up at top level, then under ConnectionData. Blocks
                   // with neither are skipped.
                   if (result.State == Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessLookupResult.Failed)
                   {
                       member = new Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessPath(new Siemens.Welrator.Lang.Common.BlockInterface.AccessPathPart("ConnectionData"), new Siemens.Welrator.Lang.Common.BlockInterface.AccessPathPart("ID"));

                       result = memberView.Lookup(member);

                       if (result.State == Siemens.Welrator.PlcLanguages.Public.BlockInterface.AccessLookupResult.Failed)
                       {
                           continue; //if lookup fails, the DB does not contain ID
                       }
                   }
                   string targetID = result.Member.GetValue(
                       Siemens.Welrator.PlcLanguages.Public.BlockInterface.ValueSource.InitialValue);

                   int targetIDInt;
                  // Only positive IDs that parse as PLC numbers count as used.
                  if (!string.IsNullOrEmpty(targetID) && WizardStringUtilities.IECPLNumberToInt(targetID, out targetIDInt) && targetIDInt > 0)
                   {
                       targetIds.Add(targetIDInt);
                   }
               }
            }

            return targetIds;
      }

      /// <summary>
      /// Get next unused id for connection pool.
      /// </summary>
      /// <param name="defaultId"></param>
      /// <param name="target"></param>
      /// <param name="blockService"></param>
      /// <returns></returns>
      internal static int GetNextFreeId(int defaultId, ICoreObject target, WizardBlockService blockService)
      {
         if ((target == null) || (blockService == null))
         {
            return defaultId;
         }

            IList<int> idList = GetUsedTargetIDs(WizardBlockUtilities.GetRelevantUdts(target, blockService),null);

         if (idList == null)
         {
            return defaultId;
         }

            // The lowest ID in 1..4095 that no other block uses. FirstOrDefault yields 0 when all
            // 4095 are taken, and the check below then keeps defaultId. Example: used {1,2,4}
            // gives 3.
            int result = Enumerable.Range(1, 4095).Except(idList).FirstOrDefault();

         if (result > 0)
         {
            defaultId = result;
         }

         return defaultId;
      }
      /// <summary>
      /// Gets the folder for DB by target.
      /// </summary>
      /// <param name="target">The target.</param>
      /// <returns></returns>
      public ICoreObject FolderForDBbyTarget(ICoreObject target)
      {
         if (target == null)
         {
            return null;
         }

         IWorkingContext workingContext = m_WorkingContext;
         if (workingContext == null)
         {
            return null;
         }

            IIECPLSystemfolderService systemfolderService = workingContext.DlcManager.Load("PlcLanguages.Blocklogic.SystemfolderService") as IIECPLSystemfolderService;
            ICommandProcessor proc = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

         if (proc == null)
         {
            return null;
         }

            ICommand cmdProgramResourcesFolder = proc.CreateCommand("OUCWiz.GetProgramResourcesFolder");
            cmdProgramResourcesFolder.Arguments.Add("SystemFolderService", systemfolderService);
            cmdProgramResourcesFolder.Arguments.Add("Target", target);
            cmdProgramResourcesFolder.Arguments.Add("RequiresInputValidation", false);
         cmdProgramResourcesFolder.CommandTarget = this.m_EditorSupport.ConnectorService;
            proc.Execute(cmdProgramResourcesFolder);

            return cmdProgramResourcesFolder.CommandResult.ReturnValue as ICoreObject;
        }
      
      /// <summary>
      /// Writes the feedback to connPoint.
      /// </summary>
      /// <param name="connPoint">The conn point.</param>
      /// <param name="feedBackId">The feed back id.</param>
      /// <param name="messageId">The message id.</param>
      public void WriteFeedback(IConfigBase connPoint, string feedBackId, string messageId)
      {
         if ((connPoint == null) || (feedBackId == null) || (messageId == null))
         {
            return;
         }

         IMethodData methodData = connPoint.EvvazaBasicsFacade.CreateMethodData();
            methodData.Name = "FeedbackWizardSupport";
            methodData.Arguments.Add("Id", feedBackId);
            methodData.Arguments.Add("RessourceId", messageId);
            methodData.Arguments.Add("IConfigBase", connPoint);

         connPoint.AcfManager.BaseActions.CallMethod(methodData);
      }

      /// <summary>
      /// Write feedback to default evvaza feedback context.
      /// </summary>
      /// <param name="evvazaBasicsFacade"></param>
      /// <param name="detailInfo"></param>
      /// <param name="serviceId"></param>
      /// <param name="messageId"></param>
      /// <param name="parameters"></param>
      public void WriteDefaultFeedback(IEvvazaBasicsFacade evvazaBasicsFacade, string detailInfo, string serviceId, string messageId, params object[] parameters)
      {
         if (evvazaBasicsFacade == null)
         {
            return;
         }

         IFeedbackContext feedbackContext = evvazaBasicsFacade.FeedbackService.DefaultContext;
         if (feedbackContext == null)
         {
            return;
         }

         IConfigBase connPoint = null;
         ILocationNavigator locationNavigator = null;

         // try to find a conn point in parameters
         if ((parameters != null) && (parameters.Length > 0))
         {
            // Only the last parameter is checked for a connection point to navigate to.
            connPoint = parameters[parameters.Length - 1] as IConfigBase;
         }

         // if connpoint has been found build navigator to its location
         if (connPoint != null)
         {
            locationNavigator = evvazaBasicsFacade.CreateLocationNavigator(connPoint, detailInfo, null);
         }

         // build message cell parameters incl. navigator
         MessageCellParameters messageCellParameters = new MessageCellParameters(locationNavigator, string.Empty, false, parameters);

         feedbackContext.Log(serviceId, messageId, DisplayStrategy.Center, messageCellParameters);
      }

      /// <summary>
      /// Create global database via command.
      /// </summary>
      internal ICoreObject CreateGlobalDbCommand(ITService bseService, ICoreObject target, IBlockService blockService, string name)
      {
          if (bseService == null)
          {
              return null;
          }
          ICoreObject returnGlobalDB = null;
          ICommandProcessor proc = bseService.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
          if (proc == null)
          {
              return null;
          }
          ICommand command = proc.CreateCommand("Wizard.CreateGlobalDB");
          command.Arguments.Add("WizardBaseService", bseService);
          command.Arguments.Add("Target", target);
          command.Arguments.Add("IBlockService", blockService);
          command.Arguments.Add("RequiresInputValidation", false);
          command.Arguments.Add("Name", name);
          command.CommandTarget = this.m_EditorSupport.ConnectorService;
          if (proc.Execute(command).CommandResult.ReturnCode != CommandReturnCodes.Ok)
          {
              return null;
          }
          if (command.Arguments["GlobalDB"] != null)
          {
              returnGlobalDB = (ICoreObject)command.Arguments["GlobalDB"];
          }
          return returnGlobalDB;
      }

      /// <summary>
      /// Creates new GlobalDB.
      /// </summary>
      /// <param name="bseService"></param>
      /// <param name="target"></param>
      /// <param name="iBlockService"></param>
      /// <param name="name"></param>
      /// <returns></returns>
      internal static ICoreObject CreateGlobalDB(ITService bseService, ICoreObject target, IBlockService iBlockService, string name)
      {
         if (bseService == null || target == null || iBlockService == null || String.IsNullOrEmpty(name))
         {
            return null;
         }

            ICoreObject systemfolder = null;

            IIECPLSystemfolderService sysService = bseService.WorkingContext.DlcManager.Load("PlcLanguages.Blocklogic.SystemfolderService") as IIECPLSystemfolderService;
         if (sysService != null)
         {
            systemfolder = sysService.GetSystemfolder(target, "ProgramResourcesFolder");
         }

            return (((IBlockFactoryLegacy)iBlockService).CreateDatablock(systemfolder, name, -1, null, ProgrammingLanguage.DB, null) as IBusinessLogicObject)?.CoreObject;
        }

      /// <summary>
      /// Changes a global database via command.
      /// </summary>
      internal DomainModel.TargetOnlineState ChangeGlobalDb(ITService bseService, ICoreObject globalDB, byte action, object obj, Type attributeType, string specialAttribute = "")
      {
            ICommandProcessor proc = bseService?.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (proc == null)
         {
            return TargetOnlineState.Unknown;
         }

            ICommand command = proc.CreateCommand("Wizard.ChangeGlobalDB");
            command.Arguments.Add("Action", action);
            command.Arguments.Add("Object", obj);
            command.Arguments.Add("WizardUtilities", this);
            command.Arguments.Add("ICoreObject", globalDB);
            command.Arguments.Add("RequiresInputValidation", false);
            command.Arguments.Add("Type", attributeType);
            command.Arguments.Add("SpecialAttribute", specialAttribute);
         command.CommandTarget = this.m_EditorSupport.ConnectorService;

         if (proc.Execute(command).CommandResult.ReturnCode != CommandReturnCodes.Ok)
         {
            return TargetOnlineState.Unknown;
         }
         // Every path returns Unknown; callers cannot tell success from failure by the return
         // value.
         return TargetOnlineState.Unknown;
        }

        /// <summary>
        /// Changes the connection attribute.
        /// </summary>
        private static void ChangeConnectionAttribute(IConfigObject connPoint, string attributeName, object value, Type attributeType)
      {
         if (connPoint == null || value == null || string.IsNullOrEmpty(attributeName))
         {
            return;
         }

         string strValue = value.ToString();
         // The switch keys on Type.ToString(); typeof(uint) prints "System.UInt32".
         switch (attributeType.ToString())
         {
            case "System.UInt32":
               uint ui = Convert.ToUInt32(value);
               connPoint.AttributeAccess.SetAnyAttribute<uint>(attributeName, ui);
               break;
            case "System.Int32":
               int i = Convert.ToInt32(value);
               connPoint.AttributeAccess.SetAnyAttribute<int>(attributeName, i);
               break;
            case "System.Int64":
               long l = 0;
               // An empty string writes 0 instead of failing the conversion.
               if (strValue.Length > 0)
               {
                  l = Convert.ToInt64(value);
               }
               connPoint.AttributeAccess.SetAnyAttribute<long>(attributeName, l);
               break;
            case "System.String":
               string s = Convert.ToString(value);
               connPoint.AttributeAccess.SetAnyAttribute<string>(attributeName, s);
               break;
            case "Siemens.Automation.ObjectFrame.CoreBlob":
               CoreBlob b = value as CoreBlob;
               if (b != null)
               {
                  connPoint.AttributeAccess.SetAnyAttribute<CoreBlob>(attributeName, b);
               }
               break;
         }
      }

      /// <summary>
      /// Change connection via No-Undo-Contect-Command or classic Method.
      /// </summary>
      /// <param name="bseService"></param>
      /// <param name="connToChange"></param>
      /// <param name="action"></param>
      /// <param name="obj"></param>
      internal DomainModel.TargetOnlineState ChangeConnection(ITService bseService, IConnInfo connToChange, byte action, object obj, string specialAttribute = "")
      {
            return ChangeConnection(bseService, connToChange, action, obj, typeof(string), specialAttribute);
        }

        /// <summary>
        /// Change connection via No-Undo-Contect-Command or classic Method.
        /// </summary>
        /// <param name="bseService"></param>
        /// <param name="connToChange"></param>
        /// <param name="action"></param>
        /// <param name="obj"></param>
        internal DomainModel.TargetOnlineState ChangeConnection(ITService bseService, IConnInfo connToChange, byte action, object obj, Type attributeType, string specialAttribute = "")
        {
            ICommandProcessor proc = bseService?.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (proc == null)
         {
            return TargetOnlineState.Unknown;
         }

            ICommand command = proc.CreateCommand("Wizard.ChangeConnection");
            command.Arguments.Add("Action", action);
            command.Arguments.Add("Object", obj);
            command.Arguments.Add("WizardUtilities", this);
            command.Arguments.Add("IConnInfo", connToChange);
            command.Arguments.Add("RequiresInputValidation", false);
            command.Arguments.Add("Type", attributeType);
            command.Arguments.Add("SpecialAttribute", specialAttribute);
         command.CommandTarget = this.m_EditorSupport.ConnectorService;

            proc.Execute(command);
         return TargetOnlineState.Unknown;
      }

      /// <summary>
      /// Changes the connection.
      /// </summary>
      /// <param name="connInfo">The conn info.</param>
      /// <param name="action">The action.</param>
      /// <param name="obj">The new value.</param>
      /// <param name="withCommand">if set to <c>true</c> [with command].</param>
      internal void ChangeConnection(IConnInfo connInfo, byte action, object obj, bool withCommand, string specialAttribute = "")
      {
            ChangeConnection(connInfo, action, obj, withCommand, typeof(string), specialAttribute);
        }

      /// <summary>
      /// Changes the connection.
      /// </summary>
      /// <param name="connInfo">The conn info.</param>
      /// <param name="action">The action.</param>
      /// <param name="obj">The new value.</param>
      /// <param name="withCommand">if set to <c>true</c> [with command].</param>
      internal void ChangeConnection(IConnInfo connInfo, byte action, object obj, bool withCommand, Type attributeType, string specialAttribute = "")
      {
         if (connInfo == null || connInfo.LocalConnPoint == null)
         {
            return;
         }

            ICoreObject coreObject = obj as ICoreObject;
            IConfigBase configBase = obj as IConfigBase;
            string s = obj as string;

         // Action codes: 0 makes the connection passive, 1 to 3 change local node, remote target
         // and remote node (accepting a core or config object), 4 to 8 set virtual attributes, and
         // 9 sets a named attribute. Other codes do nothing.
         switch (action)
         {
            case 0:
               {
                  this.ConnectionService.ChangeConnection(connInfo.LocalConnPoint, ConnFlags.Active, false);
               }
               break;
            case 1:
               {
                  if (coreObject != null)
                  {
                     this.ConnectionService.ChangeLocalNode(connInfo.LocalConnPoint, this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(coreObject), false);
                  }
                  else
                  {
                     this.ConnectionService.ChangeLocalNode(connInfo.LocalConnPoint, configBase, false);
                  }
               }
               break;
            case 2:
               {
                  if (coreObject != null)
                  {
                     this.ConnectionService.ChangeRemoteTarget(connInfo.LocalConnPoint, this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(coreObject), false);
                  }
                  else
                  {
                     this.ConnectionService.ChangeRemoteTarget(connInfo.LocalConnPoint, configBase, false);
                  }
               }
               break;
            case 3:
               {
                  if (coreObject != null)
                  {
                     this.ConnectionService.ChangeRemoteNode(connInfo.LocalConnPoint, this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(coreObject), false);
                  }
                  else
                  {
                     this.ConnectionService.ChangeRemoteNode(connInfo.LocalConnPoint, configBase, false);
                  }
               }
               break;
            case 4:
               bool become = System.Convert.ToBoolean(obj);
               connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<bool>("ConnEstablishmentVirtual", become);
               break;
            case 5:
               connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<bool>("ConnOneWayVirtual", (bool)obj);
               break;
            case 6:
               connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<string>("ConnPartnerAddressVirtual", s);
               break;

            case 7:
               connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<string>("ConnNameVirtual", s);
               break;
            case 8:
               connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<string>("ConnPartnerEndPointNameVirtual", s);
               break;
            case 9:
               ChangeConnectionAttribute(connInfo.LocalConnPoint, specialAttribute, obj, attributeType);
               break;
         }
      }

      /// <summary>
      /// Gets config obj type info.
      /// </summary>
      /// <param name="connection">The conn point.</param>
      /// <returns></returns>
      internal IConfigObjectTypeInfo GetConfigObjectTypeInfo(ICoreObject connection)
      {
         if (connection == null || m_EvvazaBasicsFacade == null)
         {
            return null;
         }

            IConfigBase leanConfigBase = m_EvvazaBasicsFacade.GetLeanConfigObject(connection);
            return (null == leanConfigBase) ? null : leanConfigBase.ConfigObjectType;
        }


      /// <summary>
      /// Gets conn info for given connname.
      /// </summary>
      /// <param name="target">The target.</param>
      /// <param name="connectionType">Type of the connection.</param>
      /// <param name="connectionName">Name of the connection.</param>
      /// <returns></returns>
      internal IConnInfo GetConnInfoForConnName(ICoreObject target, string connectionType, string connectionName)
      {
         if (this.ConnectionService == null || connectionName.Length == 0)
         {
            return null;
         }

         string currentConnection = new MultiLanguageString("STORAGE_NEW_DB", typeof(Resources.Communications)).ToString();
         // The placeholder entry for a new DB never maps to an existing connection.
         if (string.Compare(connectionName, currentConnection, true, CultureInfo.InvariantCulture) == 0)
         {
            return null;
         }  
            
            WizardConnectorServiceBase connectorService = m_EditorSupport.ConnectorService;
            if (connectorService != null)
            {
               TCON_Configured cond = null;

               if (connectorService.WizardService != null)
               {
                  if (connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal != null)
                  {
                     cond = connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData as TCON_Configured;
                  }
               }

               if (cond != null)
               {
                  IConnInfo localConnInfo = connectorService.WizardService.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
                  if (localConnInfo?.LocalConnPoint != null)
                  {
                     string localConnName = localConnInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<string>("ConnNameVirtual", new AttributeAccessCode(), string.Empty);
                     // The current TCON_Configured block's own connection is matched before the
                     // target's connections are searched.
                     if (connectionName == localConnName)
                     {
                        return localConnInfo;
                     }
                  }
               }
            }

            IConfigObjectTypeInfo connInfoType = null;
            if (connectionType != null)
            {
               connInfoType = this.ConnectionService.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo(connectionType, new DlcVersion(-1, -1, -1, -1));
            }

            ICoreObjectCollection cpuConns = this.ConnectionService.ConnLinkModel.GetConnsFromTarget(target, connInfoType);
            if (cpuConns == null)
            {
                return null;
            }
            IConnInfo resultConinfo = null;

            foreach (ICoreObject conn in cpuConns)
            {
                AttributeAccessCode attrCode = new AttributeAccessCode();
               if (this.ConnectionService.EvvazaBasicsFacade.GetConfigObject(conn).AttributeAccess.GetAnyAttribute<string>("ConnNameVirtual", attrCode, string.Empty) == connectionName)
               {
                  resultConinfo = this.ConnectionService.GetConnInfoForConnPoint(conn);
                  break;
               }
            }
            return resultConinfo;
         
      }
      /// <summary>
      /// Gets conn info to a given local ID
      /// </summary>
      /// <param name="target"></param>
      /// <param name="connectionType"></param>
      /// <param name="localId"></param>
      /// <returns></returns>
      internal IConnInfo GetConnInfoForConnId(ICoreObject target, string connectionType, long localId)
      {
         if (this.ConnectionService == null)
         {
            return null;
         }

         AttributeAccessCode attrCode = new AttributeAccessCode();
         if (localId < 0)
         {
            return null;
         }

         IConfigObjectTypeInfo connInfoType = null;
         if (connectionType != null)
         {
            connInfoType = this.ConnectionService.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo(connectionType, new DlcVersion(-1, -1, -1, -1));
         }

            ICoreObjectCollection cpuConns = this.ConnectionService.ConnLinkModel.GetConnsFromTarget(target, connInfoType);
         if (cpuConns == null)
         {
            return null;
         }

            foreach (ICoreObject conn in cpuConns)
         {
               IConfigBase iConfigBase = this.m_EditorSupport.ConnectorService.WizardService.EvvazaBasicsFacade.GetConfigObject(conn);
               attrCode.Reset();
               if (iConfigBase.AttributeAccess.GetAnyAttribute<long>("ConnId", attrCode, -1L) == localId)
            {
               return this.ConnectionService.GetConnInfoForConnPoint(conn);
            }
         }
         return null;
      }

      /// <summary>
      /// Get Conn info for connection to remote target and local target
      /// </summary>
      /// <param name="localTarget"></param>
      /// <param name="remoteTarget"></param>
      /// <param name="connID"></param>
      /// <param name="connTypeInfo"></param>
      /// <returns></returns>
      internal IConnInfo GetConnInfoForConnToTarget(IConfigBase localTarget, IConfigBase remoteTarget, out ushort connID, IConfigObjectTypeInfo connTypeInfo = null)
        {
            connID = 0;

            if (localTarget == null)
            {
                return null;
            }

         if (connTypeInfo == null)
         {
            connTypeInfo = this.ConnectionService.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo("S7ConnectionPoint", new DlcVersion(-1, -1, -1, -1));
         }

            IConfigObjectCollection localConns = this.ConnectionService.ConnLinkModel.GetConnsFromTarget(localTarget, connTypeInfo);

            if (localConns == null)
            {
                return null;
            }

            foreach (IConfigBase conn in localConns)
            {

                // TIM connections are skipped; the first other one to the same remote target wins.
                if (conn.AttributeAccess.GetAnyAttribute<bool>("ConnTimConnection", new AttributeAccessCode(), false) == true)
                {
                    continue;
                }

                IConnInfo connInfo = this.ConnectionService.GetConnInfoForConnPoint(conn);
                if ((connInfo != null) && (connInfo.RemoteTarget == remoteTarget))
                {
                        AttributeAccessCode attrCode = new AttributeAccessCode();
                        // ConnId is cast to ushort; a missing value (-1) becomes 65535.
                        connID = (ushort)connInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<long>("ConnId", attrCode, -1L);
                        return connInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets if configured connection and returns connInfo
        ///  of the current CPU for configured connections TCON_Configured.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <param name="configuredConn">The configured connection.</param>
        /// <returns></returns>
        internal static bool IsConfiguredConnection(IWizardDataObject dataObject, out IConnInfo configuredConn)
      {
         bool isConfConn = false;
         configuredConn = null;

         if ((dataObject?.DataManager?.DbData) is TCON_Configured)
         {
            isConfConn = true;
         }

         if (isConfConn)
         {
            configuredConn = dataObject.GetConnInfo();
         }

         return isConfConn;
      }

        /// <summary>
        /// Gets complex path of interface for GUI-representation.
        /// </summary>
        /// <param name="node">The node which to build the path for.</param>
        /// <returns>A complex string with intelligently format to represent the node path</returns>
        internal string InterfaceStringBuilder(ICoreObject node)
        {
            if (node == null)
            {
                return String.Empty;
            }

            // connectionService is needed (e.g. for name of T-Object)
            IConnService connectionService = this.ConnectionService;

            if (connectionService != null)
            {
                return connectionService.ConnUtilities.GetInterfaceDisplayName(node);
            }
            else
            {
                return String.Empty;
            }
        }

      /// <summary>
      /// Gets the name of the misc assigned free miscAcc for HW-Config Symbolic-Name-Mapping Service.
      /// </summary>
      /// <param name="node">Node.</param>
      /// <returns>MiscAccName.</returns>
      public string GetMiscAccName(ICoreObject node)
      {
         if (node == null)
         {
            return string.Empty;
         }

         // connectionService is needed (e.g. for name of T-Object)
         IConnService connectionService = this.ConnectionService;
         if (connectionService != null)
         {
            return connectionService.ConnObjectUtilities.BuildInterfaceAccName(node);
         }

       return string.Empty;
      }

      /// <summary>
      /// Gets the resource string from Connection Blocklibrary.
      /// </summary>
      /// <param name="resourceId">The resource id.</param>
      /// <returns></returns>
      internal string GetResourceStringFromConnBl(string resourceId)
      {
            IWorkingContext workingContext = m_WorkingContext;
            if (workingContext == null || string.IsNullOrEmpty(resourceId))
            {
                return string.Empty;
            }

            ICommandProcessor proc = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (proc == null)
         {
            return string.Empty;
         }

            ICommand command = proc.CreateCommand("Evvaza.Connections.Block.Base.ConnService.GetResourceString");
            command.Arguments.Add("ResourceId", resourceId);
         command.CommandTarget = this.ConnectionService as ICommandTarget;

         if (proc.Execute(command).CommandResult.ReturnCode != CommandReturnCodes.Ok)
         {
            return string.Empty;
         }

         string result = ((object)command.Arguments["ResourceString"])?.ToString();
            return (!(string.IsNullOrEmpty(result))) ? result : string.Empty;
        }
        /// <summary>
        /// Gets interface from db 
        /// </summary>
        /// <param name="dataObject"></param>
        /// <returns></returns>
        internal WizardListElementInterface GetInterfaceFromDb(IWizardDataObject dataObject)
        {
            if (dataObject?.CoreObject == null || dataObject.CoreObject.IsDeleted)
            {
                return null;
            }

            ICoreObject targetPlc = dataObject.CoreObject.GetTarget();
            if (!dataObject.IsTypeSafeDb)
            {
                return GetInterfaceFromNonTypesafeDb(targetPlc, dataObject);
            }

            string dbType = WizardBlockUtilities.GetDbType(dataObject.CoreObject);
            if (!((dbType == "DB") || (dbType == "TCON_IP_v4") || (dbType == "TCON_IP_RFC")
                 || (dbType == "TCON_Param")))
            {
                // will not be supported
                return null;
            }
            uint laddr = dataObject.GetValue<uint>("InterfaceID");

            // find interface for laddr
            return GetInterfaceListElementByLaddr((int)laddr, targetPlc.GetLinkedObject(DomainModel.BaseDeviceItemData.LogicalContainer))
                    ??
                new WizardListElementInterface(WizardInterfaceStatusType.NotFound);
        }

        /// <summary>
        /// Checks whether the given <paramref name="node"/> is the onboard CP assigned to the station <paramref name="device"/>
        /// </summary>
        /// <param name="node"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        internal bool IsOnboardCpAssignment(ICoreObject node, ICoreObject device)
        {
            if ((device == null) || (node == null))
            {
                return true;
            }

            return (this.CheckOnboardCpAssignmentPanelPcs(node, device) && CheckOnboardCpAssignmentPcPlusPcStation(node, device));
        }

        internal bool IsOnboardCpAssignmentPcPlusWinAc(ICoreObject node, ICoreObject device)
        {
            if ((device == null) || (node == null))
            {
                return true;
            }

            // Is a PC Station?
            IGenericAttributeSet deviceExpAttrs = device.GetAttributeSet(typeof(IPersistentExpandoData), false) as IGenericAttributeSet;
            if (deviceExpAttrs == null)
            {
                return true;
            }

            object val = deviceExpAttrs.GetAttribute("PCStationType");
            // Only PC stations whose type is 2, or whose type attribute is missing, are checked
            // further.
            if ((val is uint) && ((uint)val != 2u))
            {
                return true;
            }

            ICoreObject nodeSMObject = this.ConnectionService.ConnNavigation.GetNodeCarrier(node);
            // Only consider submodules
            if (nodeSMObject == null)
            {
                return true;
            }

            string nodeCarrierSubType = WizardUtilities.GetSubTypeAsString(nodeSMObject);
            if (nodeCarrierSubType.Equals("PC.CP.WindowsOnly.Plus"))
            {
                return false;
            }
            else if (!nodeCarrierSubType.Equals("PC.CPU.Interface.IE.Plus"))
            {
                return true;
            }

            // Get the onboard CP assignment now:
            ILeanConfigObject node1500IFSmLCfg = this.m_EvvazaBasicsFacade.GetLeanConfigObject(nodeSMObject);
            if (node1500IFSmLCfg == null)
            {
                return true;
            }

            AttributeAccessCode attrCode = new AttributeAccessCode();
            uint onboardCpAss = node1500IFSmLCfg.AttributeAccess.GetAnyAttribute<uint>("OnBoardCpAssigment", attrCode, 0u);
            // When the assignment attribute is readable, the interface passes only if the value is
            // 2; an unreadable attribute lets it pass.
            if (attrCode.IsOkay && (onboardCpAss != 2u))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the given <paramref name="node"/> is the onboard CP assigned to the station <paramref name="device"/>
        /// </summary>
        /// <param name="node"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private bool CheckOnboardCpAssignmentPanelPcs(ICoreObject node, ICoreObject device)
        {
            if ((node == null) || (device == null))
            {
                return true;
            }

            #region Is PanelPCs?
            IConfigBaseData configData = null;
            object obj = device.GetAttributeSet(typeof(IConfigBaseData), false);
            if (obj != null)
            {
                configData = (obj as IConfigBaseData);
            }

            if (configData == null)
            {
                return true;
            }

            if (!configData.ConfigObjectTypeName.Contains("PanelPCs"))
            {
                return true;
            }
            #endregion

            ICoreObject nodeSMObject = this.ConnectionService.ConnNavigation.GetNodeCarrier(node);

            #region Interface - PanelPC?
            // Only consider submodules
            if (nodeSMObject == null)
            {
                return true;
            }

            string nodeCarrierSubType = WizardUtilities.GetSubTypeAsString(nodeSMObject);
            if (!nodeCarrierSubType.Equals("HMI.CP.IE") && (!nodeCarrierSubType.Equals("HMI.CP.PB")))
            {
                return true;
            }
            #endregion

            // Get the onboard CP assignment now:
            ILeanConfigObject node1500IFSmLCfg = this.m_EvvazaBasicsFacade.GetLeanConfigObject(nodeSMObject);
            if (node1500IFSmLCfg == null)
            {
                return true;
            }

            AttributeAccessCode attrCode = new AttributeAccessCode();
            uint onboardCpAss = node1500IFSmLCfg.AttributeAccess.GetAnyAttribute<uint>("OnBoardCpAssigment", attrCode, 0u);
            // For Panel PCs the CP must carry assignment 1.
            if (attrCode.IsOkay && (onboardCpAss != 1u))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks whether the given <paramref name="node"/> is the onboard CP assigned to the station <paramref name="device"/>
        /// </summary>
        /// <param name="node"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private bool CheckOnboardCpAssignmentPcPlusPcStation(ICoreObject node, ICoreObject device)
        {
            if ((device == null) || (node == null))
            {
                return true;
            }

            #region Is a PC Station?
            IGenericAttributeSet deviceExpAttrs = device.GetAttributeSet(typeof(IPersistentExpandoData), false) as IGenericAttributeSet;
            if (deviceExpAttrs == null)
            {
                return true;
            }

            object val = deviceExpAttrs.GetAttribute("PCStationType");
            if ((val is uint) && ((uint)val != 2u))
            {
                return true;
            }
            #endregion

            ICoreObject nodeSMObject = this.ConnectionService.ConnNavigation.GetNodeCarrier(node);
            #region Is PC Plus InterfaceModule?
            // Only consider submodules
            if (nodeSMObject == null)
            {
                return true;
            }

            string nodeCarrierSubType = WizardUtilities.GetSubTypeAsString(nodeSMObject);
            if (!nodeCarrierSubType.Equals("PC.CP.IE.Plus"))
            {
                return true;
            }
            #endregion

            // Get the onboard CP assignment now:

            ILeanConfigObject node1500IFSmLCfg = this.m_EvvazaBasicsFacade.GetLeanConfigObject(nodeSMObject);
            if (node1500IFSmLCfg == null)
            {
                return true;
            }

            AttributeAccessCode attrCode = new AttributeAccessCode();
            uint onboardCpAss = node1500IFSmLCfg.AttributeAccess.GetAnyAttribute<uint>("OnBoardCpAssigment", attrCode, 0u);
            if (attrCode.IsOkay && (onboardCpAss != 1u))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether in undo context.
        /// </summary>
        /// <returns>
        ///	<c>true</c> if in undo context; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsUndoContext(IWorkingContext workingContext)
      {
         if (workingContext == null)
         {
            return false;
         }

         // The undo manager is loaded once and released in Dispose.
         if (this.m_UndoContext == null)
         {
            this.m_UndoContext = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager") as IUndoManager;
         }

         if (this.m_UndoContext == null)
         {
            return false;
         }

         return !this.m_UndoContext.ModelChangesAllowed;
      }

      /// <summary>
      /// Determines whether [is undo context static] [the specified working context].
      /// </summary>
      /// <param name="workingContext">The working context.</param>
      /// <returns>
      /// 	<c>true</c> if [is undo context static] [the specified working context]; otherwise, <c>false</c>.
      /// </returns>
      internal static bool IsUndoContextStatic(IWorkingContext workingContext)
      {
            IUndoManager undoManager = workingContext?.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager") as IUndoManager;
         if (undoManager == null)
         {
            return false;
         }

         return !undoManager.ModelChangesAllowed;
      }

      /// <summary>
      /// Determines whether this PropertyPageSupport is supported; otherwise, <c>false</c>.
      /// </summary>
      internal static bool IsPropertyPageSupportSupported(IWizardPropertyPageSupport theEditor)
      {
            return theEditor.ToString() != "Siemens.Welrator.PlcLanguages.GraphEditor.ActionList.Logic.ActionListPropertyPageSupport";
      }

      /// <summary>
      /// Determines whether [is instance db supported].
      /// </summary>
      /// <param name="support">The support.</param>
      /// <returns>
      ///   <c>true</c> if [is instance db supported] [the specified support]; otherwise, <c>false</c>.
      /// </returns>
      internal static bool IsInstanceDbSupported(IWizardPropertyPageSupport support)
      {
         if (GetMultiInstanceDb(support) != null)
         {
            return true;
         }

         if (support.GetInstanceIdent() == null)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Determines whether [is reference project] [the specified working context].
      /// </summary>
      /// <param name="workingContext">The working context.</param>
      /// <returns>
      ///   <c>true</c> if [is reference project] [the specified working context]; otherwise, <c>false</c>.
      /// </returns>
      internal static bool IsReferenceProject(IWorkingContext workingContext)
      {
         if (workingContext == null)
         {
            return false;
         }

         ICorePersistence persistence = ((IPlatformServiceContainer)workingContext).GetService("Siemens.Automation.ObjectFrame.CorePersistence") as ICorePersistence;
         // A writable persistence means this is not a reference project. A read-only one without
         // online rights counts as reference.
         if (persistence != null && !persistence.IsReadOnly)
         {
            return false;
         }

         if (!IsOnlineReadOnly(workingContext))
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Determines whether [is online read only] [the specified working context].
      /// </summary>
      /// <param name="workingContext">The working context.</param>
      /// <returns>
      ///   <c>true</c> if [is online read only] [the specified working context]; otherwise, <c>false</c>.
      /// </returns>
      internal static bool IsOnlineReadOnly(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }
            IAccessCheck accessCheck = (IAccessCheck)workingContext.DlcManager.Load("Siemens.Automation.Security.AccessControl.AccessCheck");

            if (accessCheck == null)
            {
                return true;
            }
            // Return true if no security information is checked out
            return !accessCheck.CheckFunctionRight(FunctionRight.FunctionOperationRightChangeValue) &&
                !accessCheck.CheckFunctionRight(FunctionRight.FunctionRightDownloadToTarget);
        }

        #region IDisposable Members

        /// <summary>
        /// Cleans up all used resources which must be freed
        /// </summary>
        public void Dispose()
        {
            // A second Dispose passes false and does nothing.
            this.Dispose(!this.m_Disposed);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans up all used resources which must be freed
        /// </summary>
        /// <param name="disposing">Indicates whether the object is being disposed or not</param>
        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            this.m_Disposed = true;

            if (this.m_EditorSupport != null)
            {
               if (this.m_UndoContext != null)
               {
                  this.m_EditorSupport.WorkingContext.DlcManager.Unload((IDlc)this.m_UndoContext);
                  this.m_UndoContext = null;
               }
            }


            this.m_EditorSupport = null;
            this.m_EvvazaBasicsFacade = null;

            this.m_WorkingContext = null;

            this.m_ConnService = null;
        }

        #endregion
    }
}
