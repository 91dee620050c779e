/*
 * Creates, links, compiles, renames, copies, restores and deletes the configuration and storage
 * data blocks that belong to an OPC UA client interface object. The interface's OPC UA expando
 * keeps the two block guids (ConfigDbGuid, StorageDbGuid) and their last names. Each block's
 * information expando points back with the interface guid and name, plus LastGeneratedName and
 * DoNotRename for renaming. UpdateConfigurationDataBlock is the main path: it resolves or creates
 * both blocks, validates the node lists, builds UDTs, compiles the configuration block, stamps
 * LastCompileTime and writes data bags. ClientInterfaceRestore later reads those data bags back to
 * rebuild an interface. IsCompileNeeded compares ModifiedTime with LastCompileTime so that an
 * unchanged interface skips compiling.
 */
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.I18N;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Initializer;
using Siemens.Automation.ProjectManager.Helper;
using Siemens.Automation.XRef.SpecificLocation;
using Siemens.Welrator.Lang.API;
using Siemens.Welrator.Lang.API.OpcUa;
using Siemens.Welrator.Lang.API.OpcUa.Nodes;
using Siemens.Welrator.Lang.API.Project;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Application.ImageService;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.DataBagPlugin;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.ConditionService;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.LibraryService;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.ObjectBrowserService;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.DataModelExtension;
using ListDataNode = Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Goto = Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
   /// <summary>
   /// Holds no state beyond the three injected services; every link between an interface and its
   /// blocks is read and written through expando attributes on the objects themselves.
   /// </summary>
   internal class OpcUaBlockService : IOpcUaBlockService
   {
      /// <summary>
      /// The folder constants name the system folders passed to GetSystemfolder, and the postfixes
      /// are appended to the interface name. For an interface "Client1" the first candidate names
      /// are "Client1_Configuration" in the resources folder and "Client1_Data" in the blocks
      /// folder. Trimming and uniqueness are applied after that.
      /// </summary>
      private const string s_ConfigDBFolderName = "ProgramResourcesFolder";
      private const string s_ConfigDBNamePostfix = "_Configuration";
      private const string s_StorageDBFolderName = "ProgramBlocksFolder";
      private const string s_StorageDBNamePostfix = "_Data";
      private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
      private readonly MultiUserHelper m_MultiUserHelper;
      /// <summary>
      /// The feature service is only forwarded to UdtCreator during UpdateConfigurationDataBlock.
      /// </summary>
      private readonly IOpcUaFeatureService m_FeatureService;

      internal OpcUaBlockService(IObjectFrameNavigationService objectFrameNavigationService, MultiUserHelper multiUserHelper, IOpcUaFeatureService featureService)
      {
         m_ObjectFrameNavigationService = objectFrameNavigationService;
         m_MultiUserHelper = multiUserHelper;
         m_FeatureService = featureService;
      }

      /// <summary>
      /// Creates a configuration block for the interface, links it both ways through
      /// AddReferenceConfigurationDb and returns its core object. Returns null when block creation
      /// yields nothing.
      /// </summary>
      public ICoreObject CreateNewOpcUaConfigurationDataBlock(ICoreObject configurationCoreObject)
      {
         IDataBlock configurationDb = CreateNewClientConfigurationDataBlock(configurationCoreObject);
         // Returns before any expando is touched, so the interface keeps whatever ConfigDbGuid it
         // had.
         if (configurationDb == null)
            return null;
         
         ICoreObject target = configurationCoreObject.GetTarget();
         var lookup = (IBlockLookupLegacy)target.GetCommonService<IBlockService>();
         // This lookup runs after the new block was created, by the unmodified base name. A hit
         // on another block means "<name>_Configuration" was taken, which passes doNotAutoRename so
         // the stored ConfigDbName is not forced onto the new block.
         ICoreObject namesakeDB = lookup.FindBlockByName(target, BlockClass.DB, configurationCoreObject.GetName() + s_ConfigDBNamePostfix);
         // The lookup can find the new block itself when the base name was free. Only a different
         // object with that name counts as a namesake. In that case the new block got a uniquified
         // name and the stored name is not applied.
         bool isPreExistingDB = (namesakeDB != null && !namesakeDB.Equals(configurationDb.CoreObject));
         AddReferenceConfigurationDb(configurationCoreObject, configurationDb.CoreObject, isPreExistingDB);

         return configurationDb.CoreObject;
      }

      /// <summary>
      /// Same sequence as the configuration case, using the "_Data" postfix, the blocks folder and
      /// the StorageDbGuid/StorageDbName attributes.
      /// </summary>
      public ICoreObject CreateNewOpcUaStorageDataBlock(ICoreObject configurationCoreObject)
      {
         IDataBlock storageDb = CreateNewStorageDataBlock(configurationCoreObject);
         if (storageDb == null)
            return null;

         ICoreObject target = configurationCoreObject.GetTarget();
         var lookup = (IBlockLookupLegacy)target.GetCommonService<IBlockService>();
         ICoreObject namesakeDB = lookup.FindBlockByName(target, BlockClass.DB, configurationCoreObject.GetName() + s_StorageDBNamePostfix);
         bool isPreExistingDB = (namesakeDB != null && !namesakeDB.Equals(storageDb.CoreObject));
         AddReferenceStorageDb(configurationCoreObject, storageDb.CoreObject, isPreExistingDB);

         return storageDb.CoreObject;
      }

      /// <summary>
      /// Adds a placeholder for a newly created node list to the configuration block of the
      /// interface that owns the list.
      /// </summary>
      void IOpcUaBlockService.AddClientListToConfigurationDataBlock(ICoreObject opcClientList)
      {
         if (opcClientList == null)
            throw new ArgumentNullException("opcClientList");


         // Typically, opcClient list core objects are located directly in the client interface object.
         // After searching for the upper-most list container (list of lists!), we can go up to the clientInterface...
         ICoreObject listContainerCoreObject = opcClientList.GetLinkedObject("Siemens.Welrator.OpcUa.Model.OpcUaListData.OpcUaNodeListToParent", GetLinkedObjectsFlags.AllowCrossLinks | GetLinkedObjectsFlags.AllowParentLinks);
         // A list that is not linked to a container cannot be traced to an interface, so this
         // throws rather than writing into an unrelated block.
         if (listContainerCoreObject == null)
            throw new NullReferenceException("listContainerCoreObject");

         // The container's parent is taken as the client interface, whose expando holds
         // ConfigDbGuid.
         ICoreObject parent = listContainerCoreObject.GetParent();
         
         ICoreObject configDbCoreObj = GetAssociatedDataBlock(parent, "ConfigDbGuid");
         if (configDbCoreObj == null)
         {
            // this is needed if we cannot identify the client interface when it does not have the correct expando attributes linked to the configDB, hence the document got lost.
            configDbCoreObj = CreateNewClientConfigurationDataBlock(parent).CoreObject;
         }
         // The list's core Subtype tells ConstructListPlaceholder which kind of list to lay out
         // under the list name.
         var listData = (ICoreAttributes)opcClientList.GetAttributeSet(typeof(ICoreAttributes));
         var configDataBlockWriter = new ConfigDataBlockWriter(configDbCoreObj);
         configDataBlockWriter.ConstructListPlaceholder(opcClientList.GetName(), listData.Subtype);
      }

      Guid IOpcUaBlockService.CreateNewInterfaceListUdt(IInterfaceListHandler listHandler)
      {
         return Guid.Empty;
      }

      Guid IOpcUaBlockService.CreateNewInterfaceListsUdt(IClientInterfaceListsHandler listsHandler)
      {
         return Guid.Empty;
      }


      /// <summary>
      /// Returns false with errors filled when validation, UDT creation or compiling fails. Returns
      /// true when compiling is skipped as unnecessary or succeeds. Order matters: both blocks must
      /// exist before UDTs are created, timestamps are set only after a successful compile, and all
      /// data bags are cleared before the fresh ones are written.
      /// </summary>
      bool IOpcUaBlockService.UpdateConfigurationDataBlock(IClientConfigurationDataHandler configDataHandler, IMessagePathFactory messagePathFactory, out List<CompileError> errors, bool rebuildForced)
      {
         errors = new List<CompileError>();
         
         // The configuration id returned by the handler is the client interface's id.
         ICoreObject clientInterface = m_ObjectFrameNavigationService.LookupCoreObject(configDataHandler.GetConfigurationCoreObjectId());

         // now check for configDB and storageDB --> create if not existent
         ICoreObject configDbCoreObj = GetAssociatedDataBlock(configDataHandler.GetConfigurationCoreObjectId(), "ConfigDbGuid");
         if (configDbCoreObj == null)
         {
            configDbCoreObj = CreateNewOpcUaConfigurationDataBlock(clientInterface);
         }

         // The storage block is resolved directly from StorageDbGuid; an empty attribute is parsed
         // as Guid.Empty before the lookup. A malformed string makes the Guid constructor throw.
         var opcUaExpando = clientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         string storageDbGuidText = opcUaExpando?.GetAttribute("StorageDbGuid") as string;
         Guid storageDbid = string.IsNullOrEmpty(storageDbGuidText) ? Guid.Empty : new Guid(storageDbGuidText);
         ICoreObject storageDbCoreObj = m_ObjectFrameNavigationService.LookupCoreObject(storageDbid);
         if (storageDbCoreObj == null)
         {
            storageDbCoreObj = CreateNewOpcUaStorageDataBlock(clientInterface);
         }

         var listsHandler = configDataHandler.GetClientInterfaceListsHandler();
         // The list that was created above is replaced here. Duplicate list names and lists
         // without nodes stop the update before any UDT or block content changes.
         errors = ValidateClientInterfaceListsHandler(clientInterface, listsHandler);
         if(errors.Any())
         {
            return false;
         }

         // UDTs are created in the configuration block's target. NewUdtsCreated later drives both
         // the compile decision and filling the storage block.
         var udtCreator = new UdtCreator(configDbCoreObj.GetTarget(), m_MultiUserHelper, m_FeatureService);
         IUdtLinkManagerService linkManager = new UdtLinkManager(m_ObjectFrameNavigationService, m_MultiUserHelper, clientInterface);

         errors = udtCreator.CreateUdts(linkManager, clientInterface, listsHandler);
         // Links are saved to the expando before the error check, so links gathered during a
         // partly failed UDT creation are still stored.
         linkManager.SaveLinksToExpando();

         if(errors.Any())
         {
            return false;
         }

         // Compiling is skipped only when none of the three objects changed since its
         // LastCompileTime, no UDT was created and no rebuild was forced. One modified object or
         // one new UDT is enough to recompile.
         if (!IsCompileNeeded(configDbCoreObj, typeof(IExpandoInformationData)) && !IsCompileNeeded(clientInterface, typeof(IOpcUaExpandoData)) &&
             !IsCompileNeeded(storageDbCoreObj, typeof(IExpandoInformationData)) && !udtCreator.NewUdtsCreated && !rebuildForced)
         {
            return true; // no compile needed, skip it
         }

         var configDataBlockWriter = new ConfigDataBlockWriter(configDbCoreObj);
         // Compiling writes into the configuration block. An InvalidOperationException from it is
         // turned into a compile error that navigates to the client interface editor.
         try
         {
            configDataBlockWriter.Compile(configDataHandler);
         }
         catch (InvalidOperationException e)
         {
            // can't do anything if db is opened
            var navInfo = Goto.StandardLocationNavigator.Create(new StandardLocationNavigatorData {
               CommandId = "Application.EditObject",
               CommandObjects = new ArrayList { clientInterface }
            });
            errors.Add(new CompileError {
               FeedbackId = "ClientInterface_CannotEditDataBlock",
               Message = e.Message,
               NavInfo = navInfo
            });
            return false;
         }

         if(errors.Any())
         {
            return false;
         }

         // The storage block only receives UDT members when this run created new UDTs; otherwise
         // its existing content is kept.
         if (udtCreator.NewUdtsCreated)
         {
            var storageDataBlockWriter = new StorageDataBlockWriter(storageDbCoreObj, configDbCoreObj, m_ObjectFrameNavigationService);
            storageDataBlockWriter.AddUdtsToDataBlock(linkManager, listsHandler);
         }

         // The current block names are saved on the interface so AddReference* can give a
         // recreated block the same name later.
         SaveDataBlockNames(clientInterface, configDbCoreObj, storageDbCoreObj);

         // ensure that the image(s) are updated, too.
         DateTime compileTime = DateTime.UtcNow;
         // One shared timestamp is written to all three objects, so the next IsCompileNeeded sees
         // them as compiled together.
         UpdateTimestamp(configDbCoreObj, typeof(IExpandoInformationData), compileTime);
         UpdateTimestamp(clientInterface, typeof(IOpcUaExpandoData), compileTime);
         UpdateTimestamp(storageDbCoreObj, typeof(IExpandoInformationData), compileTime);

         // Delete all existing databag information
         ClientInterfaceDataBagPlugin.RemoveAllDataBags(configDbCoreObj);

         // Download links are saved after the old data bags are removed and before the new ones
         // are written.
         linkManager.SaveLinksForDownload();

         // Save the current status of the client interface in databags

         using (var stream = new MemoryStream())
         {
            // The same stream is reused: the configuration block gets IsConfigDb "True", then the
            // stream is rewound and refilled with "False" for the storage block.
            WriteProperties(clientInterface, storageDbCoreObj, configDbCoreObj, compileTime, true, stream);
            stream.Position = 0;
            ClientInterfaceDataBagPlugin.CreateDataBag(configDbCoreObj, "OpcUaGeneralInfo", stream);
            stream.Position = 0;
            WriteProperties(clientInterface, storageDbCoreObj, configDbCoreObj, compileTime, false, stream);
            stream.Position = 0;
            ClientInterfaceDataBagPlugin.CreateDataBag(storageDbCoreObj, "OpcUaGeneralInfo", stream);
         }

         // Backup layout: uint 1, the backed-up interface properties, uint 1, then uint 1 followed
         // by the XML interface bytes, or uint 0 when there is no XML. ClientInterfaceRestore
         // reads back exactly this sequence.
         using (MemoryStream stream = new MemoryStream())
         {
            // The writer leaves the stream open so it can be rewound and handed to CreateDataBag
            // after the writer is disposed.
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
               writer.Write(1u); // version
               configDataHandler.BackupClientInterfaceProperties(writer.BaseStream);

               using (Stream clientInterfaceStream = configDataHandler.GetXmlClientInterface())
               {
                  // This second 1 is a marker that ClientInterfaceRestore checks before reading
                  // the XML count.
                  writer.Write(1u);
                  // Acts as the count of XML streams that follow, so the restore loop runs once or
                  // not at all.
                  if (clientInterfaceStream != null)
                  {
                     writer.Write(1u);
                     clientInterfaceStream.CopyTo(writer.BaseStream);
                  }
                  else
                  {
                     writer.Write(0u);
                  }
               }
            }

            stream.Position = 0;
            // The bag name includes the interface name, while restore only matches the
            // "ClientInterface_" prefix.
            ClientInterfaceDataBagPlugin.CreateDataBag(configDbCoreObj, "ClientInterface_" + clientInterface.GetName(), stream);
         }

         // One bag is written per node list. The category key is upper-cased, so a "Read" list
         // named "L1" becomes "NodeList_READ_L1", which the restore switch expects.
         foreach (var opcNodeListCategory in configDataHandler.GetClientInterfaceListsHandler().GetClientInterfaceHandlers)
         {
            foreach (var nodeList in opcNodeListCategory.Value)
            {
               using (var stream = configDataHandler.GetNodesStream(nodeList))
               {
                  ClientInterfaceDataBagPlugin.CreateDataBag(configDbCoreObj, "NodeList_" + opcNodeListCategory.Key.ToUpper(CultureInfo.InvariantCulture) + "_" + nodeList.Name, stream);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Refreshes UDT links for every client configuration object found for the target, using one
      /// link manager per object.
      /// </summary>
      public void UpdateUdtLinks(ICoreObject target, List<ICoreObject> udts)
      {
         var clientConfigurationDatablocks = m_ObjectFrameNavigationService.GetClientConfigurationObjects(target.Id.ToString()).ToList();
         foreach (var configurationDatablock in clientConfigurationDatablocks)
         {
            IUdtLinkManagerService linkManager = new UdtLinkManager(m_ObjectFrameNavigationService, m_MultiUserHelper, configurationDatablock);
            linkManager.UpdateLinks(udts);
         }
      }

      /// <summary>
      /// Reacts to a copied client interface according to the copy scope. Scopes other than the
      /// three handled here leave the copy unchanged.
      /// </summary>
      void IOpcUaBlockService.ClientInterfaceCopy(ICoreObject sourceObject, ICoreObject targetObject, Automation.ObjectFrame.Meta.Scope scope, IBlockService plcBlockService)
      {
         switch(scope)
         {
            case Automation.ObjectFrame.Meta.Scope.Clipboard:
            case Automation.ObjectFrame.Meta.Scope.File:
            {
               // Clipboard and file copies get brand-new blocks rather than sharing the source's
               // blocks.
               GenerateDbsForTargetObject(targetObject);
               break;
            }
            case Automation.ObjectFrame.Meta.Scope.Project:
            {
               // A copy placed in master copies only has its block guids cleared. No blocks are
               // created there, and the next update that resolves them will create fresh ones.
               if(targetObject.IsInsideMasterCopies())
               {
                  RemoveAssociatedDataBlocksFromInterface(targetObject);
               }
               else
               {
                  GenerateDbsForTargetObject(targetObject);
               }
               break;
            }
         }
       }

      /// <summary>
      /// Creates and links a new configuration and storage block for a copied interface. Passing
      /// true for doNotAutoRename keeps the names inherited in the copied expando from being forced
      /// onto the new blocks.
      /// </summary>
      void GenerateDbsForTargetObject(ICoreObject targetObject)
      {
         var configDb = CreateNewClientConfigurationDataBlock(targetObject);
         AddReferenceConfigurationDb(targetObject, configDb.CoreObject, true);
         var storageDb = CreateNewStorageDataBlock(targetObject);
         AddReferenceStorageDb(targetObject, storageDb.CoreObject, true);

      }

      /// <summary>
      /// A copied data block must not claim the interface of its source, so all OPC UA markers and
      /// data bags are stripped from it.
      /// </summary>
      void IOpcUaBlockService.DataBlockCopy(ICoreObject sourceObject, ICoreObject targetObject, Automation.ObjectFrame.Meta.Scope scope)
      {
         RemoveAllOpcUaInformationFromDataBlock(targetObject);
      }

      /// <summary>
      /// Rebuilds a client interface from the data bags stored on its configuration block. Returns
      /// false on missing inputs, an unexpected marker, an unknown list category or a failed node
      /// write. Anything restored before such a failure stays applied.
      /// </summary>
      bool IOpcUaBlockService.ClientInterfaceRestore(ICoreObjectFactory factory, ICoreObject clientInterface, ICoreObject configurationDb, ICoreObject associatedDb)
      {
         if (clientInterface == null || configurationDb == null)
         {
            return false;
         }

         IClientConfigurationDataWriter backupDbAdapter = new ConfigurationDataWriter(m_ObjectFrameNavigationService, m_MultiUserHelper);

         var newPlaceHolderDynList = new List<ICoreObject>();
         foreach (IExtensionDataBag bag in ClientInterfaceDataBagPlugin.DataBags(configurationDb))
         {

            var clientInterfaceDataBagPlugin = bag?.PluginInstance as ClientInterfaceDataBagPlugin;
            // Bags are told apart only by their name prefix; bags that are neither a client
            // interface backup nor a node list are ignored.
            if ((clientInterfaceDataBagPlugin != null) && (bag.PluginName.StartsWith("ClientInterface_")))
            {
               using (var stream = clientInterfaceDataBagPlugin?.GetStream())
               {
                  using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true))
                  {
                     // Each marker checked here matches a fixed 1 written by
                     // UpdateConfigurationDataBlock; any other value aborts the whole restore.
                     if (reader.ReadUInt32() != 1)
                        return false;
                     backupDbAdapter.RestoreClientProperties(clientInterface.Id.ToString(), reader.BaseStream);
                     if (reader.ReadUInt32() != 1)
                        return false;
                     // The value 1 or 0 written after the marker says whether an XML stream
                     // follows.
                     uint streamCount = reader.ReadUInt32();
                     for (int i = 0; i < streamCount; i++)
                     {
                        backupDbAdapter.WriteXmlClientInterface(clientInterface.Id.ToString(), reader.BaseStream);
                     }
                  }
               }
               // False for doNotAutoRename, so stored ConfigDbName and StorageDbName values are
               // applied to the restored blocks.
               AddReferenceConfigurationDb(clientInterface, configurationDb, false);
               AddReferenceStorageDb(clientInterface, associatedDb, false);
            }
            else if ((clientInterfaceDataBagPlugin != null) && (bag.PluginName.StartsWith("NodeList_")))
            {
               // Everything after the first underscore is split at its next underscore.
               // "NodeList_WRITE_a_b" gives type "WRITE" and list name "a_b", so underscores
               // inside list names survive.
               int index = bag.PluginName.IndexOf('_') + 1;
               string listInf = bag.PluginName.Substring(index, bag.PluginName.Length - index);
               index = listInf.IndexOf('_');

               string type = listInf.Substring(0, index);
               string listName = listInf.Substring(index + 1);
               using (var stream = clientInterfaceDataBagPlugin?.GetStream())
               {
                  ICoreObject newDynList = null;
                  // The type must be one of the three upper-case categories written at update
                  // time; any other value ends the restore with false.
                  switch (type)
                  {
                     case "READ":
                        newDynList = factory.CreateOpcUaClientReadListData(clientInterface, listName);
                        break;
                     case "WRITE":
                        newDynList = factory.CreateOpcUaClientWriteListData(clientInterface, listName);
                        break;
                     case "METHOD":
                        newDynList = factory.CreateOpcUaClientMethodListData(clientInterface, listName);
                        break;
                     default:
                        return false;
                  }
                  // A list that cannot be created, or whose nodes cannot be written, aborts the
                  // restore.
                  if (newDynList == null || !backupDbAdapter.WriteNodesStream(newDynList.Id.ToString(), stream))
                     return false;
                  newPlaceHolderDynList.Add(newDynList);
               }
            }
         }

         IUdtLinkManagerService linkManager = new UdtLinkManager(m_ObjectFrameNavigationService, m_MultiUserHelper, clientInterface);
         // Passing null asks the link manager to update links without a given set of UDTs.
         linkManager.UpdateLinks(null);

         // delete all opcua related information in the associated db
         if (associatedDb != null)
            ClientInterfaceDataBagPlugin.RemoveAllDataBags(associatedDb);

         // Reached only when every bag was processed. The associated block's data bags are removed
         // first, when one was given.
         return true;
      }

      /// <summary>
      /// Handles the blocks left over when a client interface is deleted: deletes them, or, if the
      /// user declines, turns them back into plain data blocks.
      /// </summary>
      void IOpcUaBlockService.ClientInterfaceDeleted(ICoreObject clientInterface, IWorkingContext workingContext, Automation.ObjectFrame.Meta.Action deleteContextAction)
      {
         if (clientInterface == null)
         {
            return;
         }

         var opcUaExpando = clientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         string clientDbCoreObjectId = opcUaExpando?.GetAttribute("ConfigDbGuid") as string;
         string storageDbCoreObjectId = opcUaExpando?.GetAttribute("StorageDbGuid") as string;

         
         // Nothing happens when neither guid is stored or neither block can be found.
         if (!string.IsNullOrEmpty(clientDbCoreObjectId) || !string.IsNullOrEmpty(storageDbCoreObjectId))
         {
            ICoreObject configDbCoreObj = string.IsNullOrEmpty(clientDbCoreObjectId) ? null : m_ObjectFrameNavigationService.LookupCoreObject(new Guid(clientDbCoreObjectId));
            ICoreObject storageDbCoreObj = string.IsNullOrEmpty(storageDbCoreObjectId) ? null : m_ObjectFrameNavigationService.LookupCoreObject(new Guid(storageDbCoreObjectId));

            if (configDbCoreObj != null || storageDbCoreObj != null)
            {
               string dbNames = string.Empty;
               if (configDbCoreObj != null)
               {
                  if (configDbCoreObj.IsDeleting)
                  {
                     // A recently deleted configurationDB has sent its message around, but no checks on plausibility were made by IEC-PL Core while being deleted.
                     // Happens for example is the user drags the configurationDB to the trashcan.
                     // No further action needed.
                     return;
                  }

                  // Builds the list shown in the confirmation dialog, one line per block, e.g.
                  // "\r\n- Client1_Configuration [DB5]". A block without an integer Number shows
                  // as DB0.
                  dbNames = "\r\n- " + (configDbCoreObj.GetName() ?? string.Empty) + " [DB" + GetDBNumber(configDbCoreObj).ToString(CultureInfo.InvariantCulture) + "]";
               }

               if (storageDbCoreObj != null)
               {
                  if (storageDbCoreObj.IsDeleting)
                  {
                     // A recently deleted storageDB has sent its message around, but no checks on plausibility were made by IEC-PL Core while being deleted.
                     // Happens for example is the user drags the configurationDB to the trashcan.
                     // No further action needed.
                     return;
                  }

                  dbNames += "\r\n- " + (storageDbCoreObj.GetName() ?? string.Empty) + " [DB" + GetDBNumber(storageDbCoreObj).ToString(CultureInfo.InvariantCulture) + "]";
               }

               // A delete-all action removes both blocks without asking.
               if (deleteContextAction == Automation.ObjectFrame.Meta.Action.DeleteAll)
               {
                  DeleteAssignedDataBlocks(configDbCoreObj, storageDbCoreObj);
               }
               else
               {
                  var feedbackDisplayer = new FeedbackDisplayer(workingContext, null);
                  var cell = feedbackDisplayer.LogMessage("ClientInterfaceDeleteAssociatedDB", 
                  new MessageCellParameters(null, dbNames), DisplayStrategy.Modal|DisplayStrategy.Immediate, "ClientInterfaceDeleteAssociatedDB_Title");
                  // A missing dialog result counts as a refusal, so the blocks are kept and
                  // stripped of OPC UA data.
                  if (cell != null && cell.ConfirmationResult == ConfirmationResult.Yes)
                  {
                     DeleteAssignedDataBlocks(configDbCoreObj, storageDbCoreObj);
                  }
                  else
                  {
                     // remove all OpcUa related information from DB entity
                     RemoveAllOpcUaInformationFromDataBlock(configDbCoreObj);
                     // Both removal calls return early on null, so a single remaining block is
                     // handled too.
                     RemoveAllOpcUaInformationFromDataBlock(storageDbCoreObj);
                     m_MultiUserHelper.AddObjectForAutomark(configDbCoreObj);
                     m_MultiUserHelper.AddObjectForAutomark(storageDbCoreObj);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Propagates a client interface rename to its blocks. Each block's back-reference name is
      /// always updated, but the block itself is renamed only while it still carries its last
      /// generated name.
      /// </summary>
      void IOpcUaBlockService.ClientInterfaceRenamed(ICoreObject clientInterface, string oldName)
      {
         if (clientInterface == null)
            return;
         IBlockService blockService = clientInterface.GetTarget().GetCommonService<IBlockService>();
         var opcUaExpando = clientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;

         string clientDbCoreObjectId = opcUaExpando?.GetAttribute("ConfigDbGuid") as string;
         string storageDbCoreObjectId = opcUaExpando?.GetAttribute("StorageDbGuid") as string;

         ICoreObject configDb = string.IsNullOrEmpty(clientDbCoreObjectId) ? null : m_ObjectFrameNavigationService.LookupCoreObject(new Guid(clientDbCoreObjectId));
         ICoreObject storageDb = string.IsNullOrEmpty(storageDbCoreObjectId) ? null : m_ObjectFrameNavigationService.LookupCoreObject(new Guid(storageDbCoreObjectId));
         // Despite the variable name, the array holds the configuration and storage blocks; either
         // may be null when its guid is missing or unresolved.
         var udts = new[] { configDb, storageDb };
         var clientInterfaceName = clientInterface.GetName();
         foreach (var udt in udts)
         {
            if (udt != null)
            {
               var expandoInformationData = udt.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
               // Once DoNotRename is set, this branch is skipped for good, so a block renamed by
               // the user keeps its name in every later interface rename.
               var doNotRename = expandoInformationData?.GetAttribute("DoNotRename");
               expandoInformationData?.SetAttribute("OpcUaConfigurationName", clientInterfaceName);
               if (doNotRename == null && expandoInformationData != null)
               {
                  string udtName = udt.GetName();
                  // A block without LastGeneratedName falls back to its current name and is
                  // treated as still auto-named.
                  string lastGeneratedName = expandoInformationData.GetAttribute("LastGeneratedName") as string ?? udtName;
                  if (lastGeneratedName == null)
                  {
                     throw new NullReferenceException(nameof(lastGeneratedName));
                  }
                  
                  // Example: interface "A" renamed to "B", storage block named "A_Data" with
                  // LastGeneratedName "A_Data" becomes "B_Data", or a unique variant if that name
                  // is taken, and the new name is recorded.
                  if (lastGeneratedName.Equals(udtName))
                  {
                     string storageNamePostfix = udt == configDb ? s_ConfigDBNamePostfix : s_StorageDBNamePostfix;
                     string nodeName = clientInterfaceName + storageNamePostfix;
                     nodeName = TrimNameLength(nodeName);
                     // Uniqueness is checked in the block's current parent folder, not in the
                     // system folder used at creation.
                     nodeName = ((IBlockFactoryLegacy)blockService).GetUniqueName(udt.GetParent(), nodeName);
                     SetCoreObjectName(udt, nodeName);
                     expandoInformationData.SetAttribute("LastGeneratedName", nodeName);
                  }
                  else
                  {
                     // the user maybe changed the name of the DB or a to-be-created UDT has a name occupied by another block --> don't rename in the future
                     expandoInformationData.SetAttribute("DoNotRename", true);
                  }
               }
            }
         }
         // The link manager receives the old name and both blocks so it can carry UDT links over
         // to the new interface name.
         IUdtLinkManagerService linkManager = new UdtLinkManager(m_ObjectFrameNavigationService, m_MultiUserHelper, clientInterface);
         var udtLinkNotification = new UdtLinkNotification(clientInterface, configDb, storageDb, oldName, UdtLinkNotificationType.ClientInterfaceRename);
         linkManager.HandleUdtLinkNotification(udtLinkNotification);
      }

      /// <summary>
      /// Marks the configuration block's code as needing an update so the next compile of the block
      /// regenerates it.
      /// </summary>
      void IOpcUaBlockService.SetConfigurationDataBlockAsDirty(ICoreObject clientInterface)
      {
         string clientDbCoreObjectId = ((clientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet))?.GetAttribute("ConfigDbGuid") as string;
         // No configuration block is associated, so there is nothing to compile.
         if (string.IsNullOrEmpty(clientDbCoreObjectId)) // If no DB is associated, it cannot be compiled, so return...
         {
            return;
         }

         ICoreObject configDb = m_ObjectFrameNavigationService.LookupCoreObject(new Guid(clientDbCoreObjectId));
         if (configDb != null)
         {
            (configDb).GetIECPLObject().CompileState = CompileNeededFor.CodeMustUpdate;
         }
      }

      void IOpcUaBlockService.RemoveAllReferencesForClientInterfaceConfiguration(ICoreObject configurationCoreObject)
      {
      }

      /// <summary>
      /// Collects UDT type names used by the storage block's static members. A member with a
      /// "Variable" child contributes that child's type; otherwise each nested list contributes the
      /// types of its arguments.
      /// </summary>
      private List<string> GetAllUdtNamesUsedInStorageDataBlock(ICoreObject storageDb)
      {
         var foundUdtNames = new List<string>();
         // The member view root must have a "Static" child; the casts assume this structure.
         var vars = ((IMemberContainer)((IMemberRoot)MemberViewUtils.CreateMemberDataView(
            storageDb, ViewElements.All)).Children["Static"]).Children;
         if (vars == null)
         {
            return foundUdtNames;
         }

         foreach (var variableChild in vars)
         {
            // Entries without a direct "Variable" child are list containers whose nodes hold
            // argument members.
            var variableNode = variableChild?.Children?["Variable"];
            if (variableNode == null)
            {
               if (variableChild?.Children != null)
               {
                  foreach (var node in variableChild.Children)
                  {
                     //  method lists are structured differently, skip them
                     if (!node.Name.Equals(Siemens.Welrator.PlcLanguages.BlockLogic.OpcUa.StorageDb.MethodStatusList) &&
                         !node.Name.Equals(Siemens.Welrator.PlcLanguages.BlockLogic.OpcUa.StorageDb.MethodResultList))
                     {
                        // Every argument's type is taken, so a UDT used several times appears
                        // several times in the result.
                        node.Children.ForEach(argumentNode =>
                                              {
                                                 string udtName = argumentNode.TypeData.DisplayName.Trim('"');
                                                 foundUdtNames.Add(udtName);
                                              });
                     }
                  }
               }
            }
            else
            {
               // Display names come quoted; Trim removes only the surrounding quotes, so
               // "\"MyUdt\"" becomes "MyUdt".
               string structureName = variableNode.TypeData.DisplayName.Trim('"');
               foundUdtNames.Add(structureName);
            }
         }

         return foundUdtNames;
      }

      /// <summary>
      /// Reads the block's Number attribute and returns 0 when the attribute set is missing or the
      /// value is not an int.
      /// </summary>
      private int GetDBNumber([NotNull] ICoreObject coreObj)
      {
         var genericAttributeSet = coreObj.GetAttributeSet(typeof(IGeneralBlockSourceData)) as IGenericAttributeSet;
         object value = genericAttributeSet?.GetAttribute("Number");
         if (value is int)
         {
            return (int)value;
         }

         return 0;
      }

      /// <summary>
      /// Links an interface and a configuration block both ways. The guid goes into the interface
      /// expando, and the interface guid and name go into the block expando. Unless doNotAutoRename
      /// is set, a non-empty stored ConfigDbName renames the block.
      /// </summary>
      private void AddReferenceConfigurationDb(ICoreObject configurationCoreObject, ICoreObject configDataBlock, bool doNotAutoRename = false)
      {
         var opcUaExpando = configurationCoreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         // A null block stores an empty guid, which GetAssociatedDataBlock treats as no
         // association.
         opcUaExpando?.SetAttribute("ConfigDbGuid", (configDataBlock?.Guid.ToString() ?? string.Empty));
         string configDbName = opcUaExpando?.GetAttribute("ConfigDbName") as string ?? string.Empty;

         if (!doNotAutoRename && !string.IsNullOrEmpty(configDbName))
         {
            SetCoreObjectName(configDataBlock, configDbName);
         }

         var expandoInformationData = configDataBlock?.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
         expandoInformationData?.SetAttribute("OpcUaConfigurationGuid", configurationCoreObject.Guid.ToString());
         expandoInformationData?.SetAttribute("OpcUaConfigurationName", configurationCoreObject.GetName());
         // Only the configuration block gets this flag; the storage block's link sets no such
         // attribute.
         expandoInformationData?.SetAttribute("NeverRemoveFromSystemFolder", true);
         // A block that only needs its source compiled is raised to CodeMustUpdate; other compile
         // states are left as they are.
         if (configDataBlock?.GetIECPLObject() != null && configDataBlock.GetIECPLObject().CompileState == CompileNeededFor.SourceOnly)
         {
            configDataBlock.GetIECPLObject().CompileState = CompileNeededFor.CodeMustUpdate;
         }
      }

      /// <summary>
      /// Mirrors AddReferenceConfigurationDb for the storage block, using StorageDbGuid and
      /// StorageDbName.
      /// </summary>
      private void AddReferenceStorageDb(ICoreObject configurationCoreObject, ICoreObject storageDataBlock, bool doNotAutoRename = false)
      {
         var opcUaExpando = configurationCoreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         opcUaExpando?.SetAttribute("StorageDbGuid", (storageDataBlock?.Guid.ToString() ?? string.Empty));
         string storageDbName = opcUaExpando?.GetAttribute("StorageDbName") as string ?? string.Empty;

         if (!doNotAutoRename && !string.IsNullOrEmpty(storageDbName))
         {
            SetCoreObjectName(storageDataBlock, storageDbName);
         }

         var expandoInformationData = storageDataBlock?.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
         expandoInformationData?.SetAttribute("OpcUaConfigurationGuid", configurationCoreObject.Guid.ToString());
         expandoInformationData?.SetAttribute("OpcUaConfigurationName", configurationCoreObject.GetName());
         if (storageDataBlock?.GetIECPLObject() != null && storageDataBlock.GetIECPLObject().CompileState == CompileNeededFor.SourceOnly)
         {
            storageDataBlock.GetIECPLObject().CompileState = CompileNeededFor.CodeMustUpdate;
         }
      }

      /// <summary>
      /// The names saved here are what AddReference* later applies to recreated blocks. Both blocks
      /// must be non-null.
      /// </summary>
      private void SaveDataBlockNames(ICoreObject clientInterface, ICoreObject configDbCoreObj, ICoreObject storageDbCoreObj)
      {
         var opcOptimizedExpando = clientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         opcOptimizedExpando?.SetAttribute("ConfigDbName", configDbCoreObj.GetName());
         opcOptimizedExpando?.SetAttribute("StorageDbName", storageDbCoreObj.GetName());
      }

      /// <summary>
      /// Payload: uint 1, uint pair count (9 here), then each key and value as length-prefixed
      /// UTF-8 strings. ReadDbProperties reads this layout back.
      /// </summary>
      void WriteProperties(ICoreObject clientConfiguration, ICoreObject storageDbCoreObj, ICoreObject configDbCoreObj, DateTime compileTime, bool isConfigDB, Stream s)
      {
         // "s" formats the UTC compile time as a sortable ISO timestamp, and bool.ToString gives
         // "True" or "False".
         var stringList = new List<KeyValuePair<string, string>> {
            new KeyValuePair<string, string>("StoreVersion", "1"),
            new KeyValuePair<string, string>("InterfaceName", clientConfiguration.GetName()),
            new KeyValuePair<string, string>("InterfaceGuid", clientConfiguration.Guid.ToString()),
            new KeyValuePair<string, string>("StorageDBName", storageDbCoreObj.GetName()),
            new KeyValuePair<string, string>("StorageDbGuid", storageDbCoreObj.Guid.ToString()),
            new KeyValuePair<string, string>("ConfigurationDbName", configDbCoreObj.GetName()),
            new KeyValuePair<string, string>("ConfigurationDbGuid", configDbCoreObj.Guid.ToString()),
            new KeyValuePair<string, string>("UtcCompileTime", compileTime.ToString("s")),
            new KeyValuePair<string, string>("IsConfigDb", isConfigDB.ToString())
         };

          // The stream is left open because the caller rewinds and reuses it.
          using (BinaryWriter writer = new BinaryWriter(s, Encoding.UTF8, true))
         {
            writer.Write(1u); // version 
            writer.Write((uint)stringList.Count);
            foreach (var str in stringList)
            {
               writer.Write(str.Key);
               writer.Write(str.Value);
            }
         }
      }

      /// <summary>
      /// Returns an empty dictionary when the block has no "OpcUaGeneralInfo" bag or its first uint
      /// is not 1.
      /// </summary>
      Dictionary<string, string> IOpcUaBlockService.ReadDbProperties(ICoreObject db)
      {
         var dbOpcUaProperties = new Dictionary<string, string>();

         Stream s;
         if (ClientInterfaceDataBagPlugin.ReadDataBag(db, "OpcUaGeneralInfo", out s))
         {
            // The reader is created with leaveOpen false, so disposing it also disposes the bag
            // stream.
            using (BinaryReader reader = new BinaryReader(s, Encoding.UTF8, false))
            {
               if (reader.ReadUInt32() != 1)
                  return dbOpcUaProperties;
               // This second uint is the pair count written by WriteProperties, and the loop reads
               // that many key/value pairs.
               uint version = reader.ReadUInt32();
               for (int i = 0; i < version; i++)
               {
                  dbOpcUaProperties.Add(reader.ReadString(),reader.ReadString());
               }
            }
         }
         return dbOpcUaProperties;
      }

      /// <summary>
      /// Returns true when the object has no expando of the given type or no LastCompileTime.
      /// Otherwise returns true only if ModifiedTime is strictly later than LastCompileTime, so
      /// equal times mean no compile.
      /// </summary>
      private static bool IsCompileNeeded(ICoreObject objectToCheck, Type attributeSetType)
      {
         var coreAttrSet = objectToCheck.GetAttributeSet(typeof(ICoreAttributes)) as IGenericAttributeSet;
         var expandoAttrSet = objectToCheck.GetAttributeSet(attributeSetType) as IGenericAttributeSet;
         if (coreAttrSet == null)
         {
            throw new NullReferenceException("coreAttrSet");
         }

         // ModifiedTime must hold a DateTime; the unboxing cast throws on any other value.
         DateTime coreObjectModified = (DateTime)coreAttrSet.GetAttribute("ModifiedTime");

         if (expandoAttrSet == null || expandoAttrSet.GetAttribute("LastCompileTime") == null)
         {
            return true;
         }

         DateTime expandoLastCompile = (DateTime)expandoAttrSet.GetAttribute("LastCompileTime");

         return DateTime.Compare(coreObjectModified, expandoLastCompile) > 0;
      }

      /// <summary>
      /// Writes LastCompileTime into the expando of the given type and throws when the object has
      /// none, so a timestamp is never silently dropped.
      /// </summary>
      private static void UpdateTimestamp(ICoreObject objectToUpdate, Type attributeSetType, DateTime compileTime)
      {
         var expandoAttrSet = objectToUpdate.GetAttributeSet(attributeSetType) as IGenericAttributeSet;
         if (expandoAttrSet == null)
         {
            throw new NullReferenceException("Unable to retrieve opcua expando while updating timestamp.");
         }
         expandoAttrSet.SetAttribute("LastCompileTime", compileTime);
      }

      /// <summary>
      /// Creates a configuration block in the resources folder, tags its subtype and fills it with
      /// an empty configuration. Returns null when creation yields nothing.
      /// </summary>
      private IDataBlock CreateNewClientConfigurationDataBlock(ICoreObject configurationCoreObject)
      {
         if(configurationCoreObject == null)
            throw new System.ArgumentNullException("configurationCoreObject");
         IDataBlock dataBlock = CreateNewDataBlock(configurationCoreObject, s_ConfigDBNamePostfix, s_ConfigDBFolderName);
         if (dataBlock != null)
         {
            OpcUaExtensions.SetSubType(dataBlock.CoreObject, "DB.TO.OpcUa.Config");
            var configDataBlockWriter = new ConfigDataBlockWriter(dataBlock.CoreObject);
            // The empty configuration gives later ConstructListPlaceholder and Compile calls a
            // structure to write into.
            configDataBlockWriter.ConstructEmptyConfiguration();
         }
         return dataBlock;
      }

      /// <summary>
      /// Creates a storage block in the blocks folder and tags its subtype; its content is added
      /// only when new UDTs are created.
      /// </summary>
      private IDataBlock CreateNewStorageDataBlock(ICoreObject configurationCoreObject)
      {
         if(configurationCoreObject == null)
            throw new System.ArgumentNullException("configurationCoreObject");
         IDataBlock storageDataBlock = CreateNewDataBlock(configurationCoreObject, s_StorageDBNamePostfix, s_StorageDBFolderName);

         if (storageDataBlock != null)
         {
            OpcUaExtensions.SetSubType(storageDataBlock.CoreObject, "DB.TO.OpcUa.Data");
         }

         return storageDataBlock;

      }
      /// <summary>
      /// Builds the block name from the interface name and postfix, trims it, makes it unique in
      /// the target folder, then creates the block and records the final name as LastGeneratedName.
      /// </summary>
      private IDataBlock CreateNewDataBlock(ICoreObject configurationCoreObject, string dbNamePostfix, string folderName)
      {
         string dbName = configurationCoreObject.GetName() + dbNamePostfix;
         ICoreObject target = configurationCoreObject.GetTarget();
         var newBlock = target.GetCommonService<IBlockService>() as IBlockFactoryLegacy;
         ICoreObject configDbFolder = target.GetCommonService<IIECPLSystemfolderService>().GetSystemfolder(target, folderName);
         // Trimming happens before GetUniqueName, so a uniquifying suffix is added to the already
         // shortened name.
         dbName = TrimNameLength(dbName);
         dbName = newBlock.GetUniqueName(configDbFolder, dbName);
         // The block is created in the system folder chosen by folderName with ECPL as its
         // language.
         IDataBlock newDataBlock = newBlock.CreateDatablock(configDbFolder, dbName, -1, null, ProgrammingLanguage.ECPL, null);

         // used to reconstruct the DB name after a client interface rename!
         newDataBlock.SetExpandoBlockAttribute("LastGeneratedName", dbName);

         return newDataBlock;
      }

      /// <summary>
      /// Resolves the configuration object from its id string, then reads the block guid from it;
      /// returns null if either step finds nothing.
      /// </summary>
      private ICoreObject GetAssociatedDataBlock(string configurationCoreObjectId, string attributeName)
      {
         ICoreObject configurationDbObj = m_ObjectFrameNavigationService.LookupCoreObject(configurationCoreObjectId);
         return configurationDbObj == null ? null : GetAssociatedDataBlock(configurationDbObj, attributeName);
      }

      /// <summary>
      /// Returns null for a missing expando or an empty attribute; a non-empty value that is not a
      /// valid guid makes the Guid constructor throw.
      /// </summary>
      private ICoreObject GetAssociatedDataBlock(ICoreObject configurationCoreObject, string attributeName)
      {
         var opcuaExpandoData = configurationCoreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         string guidValue = opcuaExpandoData?.GetAttribute(attributeName) as string;
         if (string.IsNullOrEmpty(guidValue))
         {
            return null;
         }

         Guid dbId = new Guid(guidValue);
         return m_ObjectFrameNavigationService.LookupCoreObject(dbId);
      }

      /// <summary>
      /// Clears both guid links on the interface only; the blocks themselves and their
      /// back-references are not changed.
      /// </summary>
      private void RemoveAssociatedDataBlocksFromInterface(ICoreObject configurationCoreObject)
      {
         var opcUaExpando = configurationCoreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
         opcUaExpando?.SetAttribute("ConfigDbGuid", string.Empty);
         opcUaExpando?.SetAttribute("StorageDbGuid", string.Empty);
      }

      /// <summary>
      /// Turns a block back into a plain data block by clearing the naming and back-reference
      /// attributes, dropping its data bags and resetting its subtype.
      /// </summary>
      private void RemoveAllOpcUaInformationFromDataBlock(ICoreObject dataBlock)
      {
         if (dataBlock == null)
            return;

         var expandoInformationData = dataBlock.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
         // Without LastGeneratedName and DoNotRename, a later link to an interface treats the
         // block as not yet auto-named.
         expandoInformationData?.SetAttribute("LastGeneratedName", null);
         expandoInformationData?.SetAttribute("DoNotRename", null);
         expandoInformationData?.SetAttribute("OpcUaConfigurationGuid", null);

         ClientInterfaceDataBagPlugin.RemoveAllDataBags(dataBlock);

         // The compile state set after the subtype reset marks the block so it is not treated as
         // an unchanged block online.
         dataBlock.SetSubType("DB");
         dataBlock.GetIECPLObject().CompileState = CompileNeededFor.OnlineUpdateOfLogicForbidden;
      }

      /// <summary>
      /// Names of 124 characters or more are cut to their first 123; a 130-character name becomes
      /// 123 long, and a 123-character name stays unchanged.
      /// </summary>
      private string TrimNameLength(string name)
      {
         if (name.Length >= 124)
         {
            name = name.Substring(0, 123);
         }

         return name;
      }

      /// <summary>
      /// Deletes whichever of the two blocks exist; either may be null.
      /// </summary>
      private static void DeleteAssignedDataBlocks(ICoreObject configDbCoreObj, ICoreObject storageDbCoreObj)
      {
         if (configDbCoreObj != null)
         {
            configDbCoreObj.Delete();
         }
         if (storageDbCoreObj != null)
         {
            storageDbCoreObj.Delete();
         }
      }

      /// <summary>
      /// Validates read, write and method lists together. Duplicate-name errors come first, then
      /// empty-list errors.
      /// </summary>
      private List<CompileError> ValidateClientInterfaceListsHandler(ICoreObject clientInterface, IClientInterfaceListsHandler clientInterfaceListsHandler)
      {
         // Filter the client interface handler by check their structure
         List<IInterfaceListHandler> allListHandlers = clientInterfaceListsHandler.GetClientInterfaceNodeLists(ClientInterfaceListTypes.Types.Read | ClientInterfaceListTypes.Types.Write | ClientInterfaceListTypes.Types.Method);

         var duplicateNameErrors = ValidateAllNodeListsContainUniqueNames(clientInterface, allListHandlers);
         var listsBeingEmptyErrors = ValidateAllNodeListsContainElements(clientInterface, allListHandlers);

         return duplicateNameErrors.Concat(listsBeingEmptyErrors).ToList();
      }

      /// <summary>
      /// Emits one error per distinct duplicated name: lists named A, B, A give a single error for
      /// "A", pointing to the duplicate list.
      /// </summary>
      private List<CompileError> ValidateAllNodeListsContainUniqueNames(ICoreObject clientInterface, List<IInterfaceListHandler> listHandlers)
      {
         var allListNames = listHandlers.Select(list => list.Name).ToList();
         // Name comparison uses string.Equals, so it is case-sensitive: "A" and "a" do not count
         // as duplicates.
         var hasSameList = allListNames.Any(name => allListNames.Count(li => li.Equals(name)) > 1);
         var errors = new List<CompileError>();
         if (hasSameList)
         {
            var sameListNames = allListNames.Where(name => allListNames.Count(li => li.Equals(name)) > 1).Distinct().ToList();
            foreach (var sameListName in sameListNames)
            {
               var navInfo = Goto.StandardLocationNavigator.Create(new StandardLocationNavigatorData {
                  CommandId = "OpcUaClientEditor.GoToDuplicateList",
                  CommandObjects = new ArrayList { clientInterface },
                  CommandArguments = new NameObjectCollection { { "ListName", sameListName } }
               });
               errors.Add(new CompileError {
                  FeedbackId = "ClientInterface_DuplicateListNodeNames",
                  Message = sameListName,
                  NavInfo = navInfo
               });
            }
         }

         return errors;
      }

      /// <summary>
      /// Emits one error for each list that has no ListDataNode, linking to that list so the user
      /// can add nodes.
      /// </summary>
      private List<CompileError> ValidateAllNodeListsContainElements(ICoreObject clientInterface, List<IInterfaceListHandler> listHandlers)
      {
         var errors = new List<CompileError>();

         foreach (var listHander in listHandlers)
         {
            //A ListHandler can contain multiple arguments but we're only interested in its count because its arguments cannot be empty
            if (!listHander.GetListNodes().OfType<ListDataNode>().ToList().Any())
            {
               // Link to the list where the user can add elements
               var coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(listHander.CoreObjectId);
               var navInfo = Goto.StandardLocationNavigator.Create(new StandardLocationNavigatorData
                  { CommandId = "OpcUaClientEditor.GoToList", CommandObjects = new ArrayList { clientInterface, coreObject } });
               errors.Add(new CompileError { FeedbackId = "CompileError_EmptyNodeList", Message = listHander.Name, NavInfo = navInfo });
            }
         }

         return errors;
      }
      

      /// <summary>
      /// Renames through the object's property container so the change goes through the regular
      /// Name property; does nothing when the container or the property is missing.
      /// </summary>
      private void SetCoreObjectName(ICoreObject coreObj, string newName)
      {
         IPropertyContainer properties = coreObj.GetService<IPropertyContainer>();
         IPropertyAdapter nameProperty = properties?["Siemens.Automation.ObjectFrame.ICoreAttributes.Name"];
         if (nameProperty != null)
         {
            nameProperty.PropertyValue = newName;
         }
      }
   }
}
