using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.Utilities.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataBagPlugin;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.Evvaza.Basics;
using Siemens.Welrator.Evvaza.Basics.Utilities;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.DataModelExtension;
using JetBrains.Annotations;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    /// <summary>
    /// Manages the links between UDTs and OPC UA variables.
    /// </summary>
    class UdtLinkManager : IUdtLinkManagerService
    {
        #region Constants

        private const string UdtLinksDataBagName = "UserDataTypes";

        #endregion

        # region Members

        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private readonly IBlockService m_BlockService;
        private readonly MultiUserHelper m_MultiUserHelper;
        private readonly ICoreObject m_ControllerTarget;
        private readonly IClientInterfaceListsHandler m_ClientInterfaceListsHandler;
        private readonly ICoreObject m_ClientInterface;
        private bool m_SaveToExpando;

        #endregion

        #region Properties

        /// <summary>
        /// The list of OPC UA user data type links.
        /// </summary>
        public List<UdtLink> UdtLinks { get; set; }
        
        /// <summary>
        /// The list user data type links that are for broken links.
        /// </summary>
        public List<UdtLink> LinksToRemove { get; set; }

        private ICoreObject ConfigDb => GetClientConfigurationDb();

        private ICoreObject StorageDb => GetStorageDb();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectFrameNavigationService">The ObjectFrameNavigationService.</param>
        /// <param name="multiUserHelper">The multi user helper.</param>
        /// <param name="clientInterface">The clientInterface.</param>
        public UdtLinkManager(IObjectFrameNavigationService objectFrameNavigationService, MultiUserHelper multiUserHelper, [NotNull] ICoreObject clientInterface)
        {
            m_ObjectFrameNavigationService = objectFrameNavigationService;
            m_MultiUserHelper = multiUserHelper;
            m_ClientInterface = clientInterface;

            m_ControllerTarget = m_ClientInterface.GetTarget();
            m_BlockService = m_ControllerTarget.GetCommonService<IBlockService>();

            // The data handler is found through the interface's core object id; if the service or
            // handler is missing, this call throws.
            m_ClientInterfaceListsHandler = GetDataHandler(m_ClientInterface.Id.ToString()).GetClientInterfaceListsHandler();

            UdtLinks = new List<UdtLink>();
            LinksToRemove = new List<UdtLink>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates, opens or deletes the link, depending on the notification.
        /// </summary>
        /// <param name="notification">The link notification object.</param>
        void IUdtLinkManagerService.HandleUdtLinkNotification(IUdtLinkNotification notification)
        {
            switch (notification.NotificationType)
            {
                case UdtLinkNotificationType.Create:
                {
                    HandleLinkCreation(notification);
                    break;
                }
                case UdtLinkNotificationType.ClientInterfaceRename:
                {
                    HandleClientInterfaceRename(notification);
                    break;
                }
                case UdtLinkNotificationType.NodeListRename:
                {
                    HandleNodeListRename(notification);
                    break;
                }
                case UdtLinkNotificationType.MethodRename:
                {
                    HandleMethodRename(notification);
                    break;
                }
            }
        }

        /// <summary>
        /// Saves the user data type to the client configuration fb.
        /// </summary>
        public void SaveLinksForDownload()
        {
            AddLinksToDataBag();
        }

        /// <summary>
        /// Saves the user data type links in the ClientInterface expando.
        /// </summary>
        public void SaveLinksToExpando()
        {
            if (m_SaveToExpando)
            {
                AddLinksToExpando();
            }
        }

        /// <summary>
        /// Deletes the links expando attribute so it is not exported/reimported.
        /// </summary>
        public void ClearLinks()
        {
            // Both the interface and the storage data block copies are cleared so neither is
            // restored later.
            if (m_ClientInterface.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet expandoData)
            {
                expandoData.SetAttribute("LinkedUdts", null);
            }

            // A missing storage data block makes StorageDb null, and this access throws.
            if (StorageDb.GetAttributeSet(typeof(IExpandoInformationData), false) is IGenericAttributeSet storageDb)
            {
                storageDb.SetAttribute("LinkedUdts", null);
            }
        }
        
        /// <summary>
        /// Recreates the link by opening either a new tag and tagindex node.
        /// </summary>
        void IUdtLinkManagerService.RestoreLinks()
        {
            RestoreLinksFromExpando();
        }

        /// <summary>
        /// Updates the link if the structure type is changed outside of OPC UA.
        /// </summary>
        void IUdtLinkManagerService.UpdateLinks(List<ICoreObject> udts)
        {
            if (udts != null && udts.Count > 0)
            {
                // Links are read from the expando, falling back to the storage data block; the
                // names of the given UDTs are used to refresh the stored GUIDs, for example after
                // an import.
                if (!RestoreLinksFromExpando())
                {
                    return;
                }

                foreach (var udt in udts)
                {
                    var updatedLink = UdtLinks.FirstOrDefault(x => x.UdtName.Equals(udt.GetName()));
                    if (updatedLink != null)
                    {
                        updatedLink.UdtGuid = udt.Guid.ToString();
                    }
                }
            }
            else
            {
                // With no UDT list given, the data bag from a download is tried first, then the
                // storage data block.
                if (!RestoreLinksFromDataBag())
                {
                    if (!RestoreUdtLinksFromStorageDbExpando())
                    {
                        return; // No links or not enough information to restore and update links.
                    }
                }
            }
            
            // Save the updated links.
            AddLinksToExpando();
        }

        /// <summary>
        /// Finds the user data type linked to the given node list or node.
        /// </summary>
        /// <param name="listHandler">The node list.</param>
        /// <param name="node">The node, or null to look up the link of the node list itself.</param>
        /// <param name="matchingUdtLink">The matching link, or null if none was found.</param>
        ICoreObject IUdtLinkManagerService.FindLinkedUdt(IInterfaceListHandler listHandler, ListDataNode node, out UdtLink matchingUdtLink)
        {
            matchingUdtLink = null;
            ICoreObject udt = null;

            if (node == null)
            {
                matchingUdtLink = FindLinkByList(listHandler);
            }
            else if (IsStruct(node))
            {
                // For a structure, the match by node id is tried first, then any structure link
                // with the same data type.
                matchingUdtLink = FindLinkByNode(listHandler, node, node.NodeId, OpcUaObjectType.StructuredNode) ?? FindLinkByDataType(node);
            }
            else if (node.IsInputArgument)
            {
                // Method arguments are matched by the parent method's id, since links are stored
                // for the method node.
                matchingUdtLink = FindLinkByNode(listHandler, node, node.ParentNodeId, OpcUaObjectType.MethodInput);
            }
            else if (node.IsOutputArgument)
            {
                matchingUdtLink = FindLinkByNode(listHandler, node, node.ParentNodeId, OpcUaObjectType.MethodOutput);
            }

            if (matchingUdtLink != null)
            {
                udt = FindLinkedUdt(matchingUdtLink);
            }

            return udt;
        }

        #endregion

        #region Private methods

        private UdtLink FindLinkByDataType(ListDataNode node)
        {
            var dataType = IsArray(node) ? GetArrayType(node.NodeType) : node.NodeType;
            return UdtLinks.FirstOrDefault(x => x.NodeDataType == dataType && x.ObjectType == OpcUaObjectType.StructuredNode);
        }

        /// <summary>
        /// Handles the notification when a link is created.
        /// </summary>
        /// <param name="notification"></param>
        private void HandleLinkCreation(IUdtLinkNotification notification)
        {
            // At most one link per UDT; creating a link for a UDT that is already linked is
            // ignored.
            if (UdtLinks.All(x => x.UdtGuid != notification.Udt.Guid.ToString()))
            {
                UdtLinks.Add(new UdtLink(notification.Node as ListDataNode, notification.NodeList, notification.Udt, notification.ObjectType));
                // The expando is written only by SaveLinksToExpando, which checks this flag.
                m_SaveToExpando = true;
            }
        }

        /// <summary>
        /// Handles the notification when a ClientInterface is renamed.
        /// </summary>
        /// <param name="notification"></param>
        private void HandleClientInterfaceRename(IUdtLinkNotification notification)
        {
            // Read existing user data type info, but if there is none return.
            if (!RestoreLinksFromExpando(notification.RenameOldName))
            {
                return;
            }

            var clientInterfaceName = m_ClientInterface.GetName();

            foreach (var link in UdtLinks)
            {
                var udtCoreObject = FindLinkedUdt(link);
                if (udtCoreObject is null)
                {
                    continue;
                }
                var udtName = udtCoreObject.GetName();
                // Only UDTs that start with the old interface name followed by '.' are renamed;
                // others are left as the user named them.
                if (udtName.StartsWith(notification.RenameOldName + "."))
                {
                    // The remainder keeps its leading '.', for example with "OldIf.List1.Method"
                    // and new interface "NewIf", the result is "NewIf.List1.Method".
                    var udtNameWithoutInterface = udtName.Substring(notification.RenameOldName.Length);
                    var newName = TrimNameLength(clientInterfaceName + udtNameWithoutInterface);
                    // GetUniqueName may change the name again, so the link takes the name read
                    // back from the object rather than newName.
                    newName = m_BlockService.GetUniqueName(udtCoreObject.GetParent(), newName);
                    SetCoreObjectName(udtCoreObject, newName);
                    MarkForUpdate(udtCoreObject);
                    link.UdtName = udtCoreObject.GetName();
                }
            }
            AddLinksToExpando();
        }

        /// <summary>
        /// Handles the notification when a node list is renamed and changes the links accordingly.
        /// </summary>
        /// <param name="notification"></param>
        private void HandleNodeListRename(IUdtLinkNotification notification)
        {
            if (!(notification?.Node is AbstractTreeViewNode node))
            {
                return;
            }
            // The data blocks are updated before the links are read, so they follow the rename
            // even when there are no links.
            UpdateDataBlocks(notification.RenameOldName, node.Name);

            // Read existing user data type info, but if there is none return.
            if (!RestoreLinksFromExpando(null, notification.RenameOldName))
            {
                return;
            }

            var udtLinks = FindLinksByList(node, notification.RenameOldName);
            if (udtLinks.Any())
            {
                foreach (var link in udtLinks)
                {
                    var udtCoreObject = FindLinkedUdt(link);
                    if (udtCoreObject is null)
                    {
                        continue;
                    }
                    var udtName = udtCoreObject.GetName();

                    // The object can be the node list, and the udt could still have the old name.
                    // If the links name is the same as the client interface and node list name,
                    // it needs to be updated with the new name (link.ObjectType == OpcUaObjectType.NodeList, list name rename).
                    // If the object is a method node and the udt name still has the same list name or the inputs/outputs concate in the name,
                    // it needs to be updated with new list name or inputs/outputs are removed from the name:
                    // ClientInterface.Method.Inputs => ClientInterface.Method, and add new name prefix (link.ObjectType == OpcUaObjectType.MethodInput / MethodOutput, method list rename).
                    // If the object is a structeNode, it is not referencing a list name.
                    // All other cases where name does not match is a user error.
                    if ((link.ObjectType != OpcUaObjectType.NodeList || udtName.Equals(m_ClientInterface.GetName() + "." + notification.RenameOldName)) &&
                        (link.ObjectType != OpcUaObjectType.MethodInput || udtName.Contains(m_ClientInterface.GetName() + "." + notification.RenameOldName + ".") || udtName.Contains(".Inputs")) &&
                        (link.ObjectType != OpcUaObjectType.MethodOutput || udtName.Contains(m_ClientInterface.GetName() + "." + notification.RenameOldName + ".") || udtName.Contains(".Outputs")))
                    {
                        // The prefix is "Interface." including the dot, and the next
                        // OldList-length characters are taken as the old list segment. For
                        // "If.Old.M.Inputs", old "Old" and new "New", the result is
                        // "If.New.M.Inputs". If the segment differs, whatever characters sit there
                        // are replaced, and a name that is too short throws.
                        var prefix = udtName.Substring(0, m_ClientInterface.GetName().Length + 1);
                        var oldUdtName = udtName.Substring(prefix.Length, notification.RenameOldName.Length);
                        var suffix = udtName.Substring(prefix.Length + oldUdtName.Length);

                        var newName = prefix + node.Name + suffix;
                        // With no block service the name becomes null.
                        newName = m_BlockService?.GetUniqueName(udtCoreObject.GetParent(), newName);
                        SetCoreObjectName(udtCoreObject, newName);
                        MarkForUpdate(udtCoreObject);
                        link.UdtName = udtCoreObject.GetName();
                        link.NodeListName = node.Name;
                    }
                }

                AddLinksToExpando();
            }
        }

        /// <summary>
        /// Handles the notification when a method is renamed and changes the links accordingly.
        /// </summary>
        /// <param name="notification"></param>
        private void HandleMethodRename(IUdtLinkNotification notification)
        {
            if (!(notification?.Node is ListDataNode listNode))
            {
                return;
            }

            var clientInterfaceName = m_ClientInterface.GetName();
            var methodListName = notification?.NodeList.Name;
            var newName = listNode.NodeName;
            var oldName = notification.RenameOldName;
            
            // The data blocks are updated with the old and new method names before links are
            // checked, and independently of them.
            UpdateDataBlocks(oldName, newName, methodListName);

            // Read existing user data type info, but if there is none return.
            if (!RestoreLinksFromExpando())
            {
                return;
            }

            // Method links are found by node id, which stays the same when the method is renamed.
            var udtLinks = FindLinksByNode(notification.NodeList, listNode.NodeId);
            {
                foreach (var link in udtLinks)
                {
                    var udtCoreObject = FindLinkedUdt(link);
                    if (udtCoreObject is null)
                    {
                        continue;
                    }
                    var udtName = udtCoreObject.GetName();

                    // Links object type (input, output, struct) must match the corresponding IOpcUaServerMethod... interface, and link and udt must match.
                    if ((link.ObjectType != OpcUaObjectType.MethodInput || udtName.Equals(clientInterfaceName + "." + methodListName + "." + oldName + ".Inputs")) &&
                        (link.ObjectType != OpcUaObjectType.MethodOutput || udtName.Equals(clientInterfaceName + "." + methodListName + "." + oldName + ".Outputs")))
                    {
                        // Skips "Interface.List.OldMethod." (three dots), leaving "Inputs" or
                        // "Outputs" as the remainder, for example "If.L.Run.Inputs" gives
                        // "Inputs".
                        var oldUdtName = udtName.Substring(clientInterfaceName.Length + methodListName.Length + oldName.Length + 3);
                        var newUdtName = clientInterfaceName + "." + methodListName + "." + newName + "." + oldUdtName;
                        newUdtName = m_BlockService?.GetUniqueName(udtCoreObject.GetParent(), newUdtName);
                        SetCoreObjectName(udtCoreObject, newUdtName);
                        MarkForUpdate(udtCoreObject);
                        link.UdtName = udtCoreObject.GetName();
                    }
                }
                AddLinksToExpando();
            }
        }

        private void MarkForUpdate(ICoreObject coreObject)
        {
            m_MultiUserHelper.AddObjectForAutomark(coreObject);
        }

        /// <summary>
        /// Save the link into the clientconfiguration data block.
        /// </summary>
        private void AddLinksToDataBag()
        {
            // Always remove the existing links and create a new link.
            var existingLinkDataBag = ClientInterfaceDataBagPlugin.DataBags(ConfigDb).SingleOrDefault(bag => bag.PluginName.Equals(UdtLinksDataBagName));
            // Only one bag with this plugin name may exist, since SingleOrDefault throws if there
            // are several; the old one is deleted before the new one is created.
            if (existingLinkDataBag != null)
            {
                ((ConfigDb as IServiceProvider)?.GetService<IDataBagsContainerHost>())?.DeleteDataBag(existingLinkDataBag);
            }

            // Create the new links and add to the data bag.
            var listCommands = string.Empty;

            foreach (var link in UdtLinks)
            {
                // Each link becomes "UdtName,NodeListName;", for example two links give
                // "A.L1,L1;A.L2,L2;". A name containing ',' or ';' would split wrongly when read
                // back in RestoreLinksFromDataBag.
                listCommands = listCommands + link.UdtName + "," + link.NodeListName + ";";
            }

            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // BinaryWriter writes a length prefix before the string, which is why the reader
                // uses ReadString and not a raw read.
                writer.Write(listCommands);
                // The stream is rewound so CreateDataBag reads from the start instead of from the
                // end of the written data.
                stream.Position = 0;

                ClientInterfaceDataBagPlugin.CreateDataBag(ConfigDb, UdtLinksDataBagName, stream);
            }
            // The in-memory links are emptied after the download save, so a later restore starts
            // from an empty list.
            UdtLinks.Clear();
        }

        /// <summary>
        /// Save the link in the ClientInterface expando.
        /// </summary>
        private void AddLinksToExpando()
        {
            // Links collected as broken by FindLinkedUdt are dropped here, so they are never
            // persisted; LinksToRemove itself is not emptied.
            RemoveDeadLinks();
            var coreBlob = new CoreBlob();

            using (var stream = coreBlob.GetStream(BlobMode.Write))
            using (var writer = new BinaryWriter(stream))
            {
                // The count is written first because CreateLink reads exactly this many records;
                // writing links after changing the list without updating the count would corrupt
                // the blob.
                writer.Write(UdtLinks.Count);

                foreach (var link in UdtLinks)
                {
                    // Null fields are written as empty strings, so after a round trip a missing
                    // value reads back as "" rather than null.
                    writer.Write(link.UdtName ?? string.Empty);
                    writer.Write(link.NodeListCoreObjectId ?? string.Empty);
                    writer.Write(link.NodeListName ?? string.Empty);
                    writer.Write(link.NodeId ?? string.Empty);
                    writer.Write(link.NodeDataType ?? string.Empty);
                    writer.Write(link.UdtGuid ?? string.Empty);
                    writer.Write(link.ObjectType.ToString());
                }
            }

            var expandoData = m_ClientInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            expandoData?.SetAttribute("LinkedUdts", coreBlob);
            // The version stamp tells CreateLink to read the NodeDataType field; a blob with no
            // stamp is read as V1.
            expandoData?.SetAttribute("LinkageVersion", 2);
        }

        private void RemoveDeadLinks()
        {
            foreach (var link in LinksToRemove)
            {
                UdtLinks.Remove(link);
            }
        }

        /// <summary>
        /// Restores the links from a downloaded project.
        /// </summary>
        private bool RestoreLinksFromDataBag()
        {
            if (ConfigDb is null)
            {
                return false; // No links or not enough information to restore and update links.
            }

            // Read the links from the data bag.
            string udtLinks = string.Empty;
            if (ClientInterfaceDataBagPlugin.ReadDataBag(ConfigDb, UdtLinksDataBagName, out var rawDataBag))
            {
                using (var reader = new BinaryReader(rawDataBag))
                {
                    udtLinks = reader.ReadString();
                }
            }

            if (!string.IsNullOrEmpty(udtLinks))
            {
                // Empty entries are dropped, so the trailing ';' written by AddLinksToDataBag does
                // not produce an empty record.
                var udts = udtLinks.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var listHandlers = GetListHandlers();

                foreach (var udt in udts)
                {
                    // Each entry must hold at least a name and a list name; an entry without a ','
                    // makes values[1] throw.
                    var values = udt.Split(new char[] { ',' });
                    var udtName = values[0];
                    var nodeListName = values[1];

                    // If the UDT exist it is assumed that all other OPC UA objects exist, too!
                    var udtCoreObject = m_BlockService.FindBlockByName(m_ControllerTarget, BlockClass.Technological, udtName);
                    if (udtCoreObject is null)
                    {
                        continue; // No matching UDT found to restore the link, this is because the user can mismatch UDTs.
                    }

                    bool isConnected = false;
                    foreach (var nodeType in listHandlers)
                    {
                        // Once the UDT is linked to one list, the remaining node type groups are
                        // skipped so each stored entry yields at most one link.
                        if (isConnected)
                        {
                            break;
                        }

                        foreach (var listHandler in nodeType.Value)
                        {
                            if (nodeListName.Equals(listHandler.Name))
                            {
                                IDataNode matchNode = null;
                                var type = OpcUaObjectType.NodeList;

                                // Method lists are looked up by the "Method" key; for them the UDT
                                // name decides whether the link is an input or output argument.
                                if (nodeType.Key == "Method")
                                {
                                    matchNode = FindMethodNode(listHandler, m_ClientInterface.GetName(), udtCoreObject, ref type);
                                }
                                // A UDT name that does not contain the list name cannot be a list
                                // or method UDT, so it is treated as a structure and replaces any
                                // method match.
                                if (!udtName.Contains(listHandler.Name))
                                {
                                    matchNode = FindStructNode(listHandler, udtName, ref type);
                                }

                                UdtLinks.Add(new UdtLink(matchNode, listHandler, udtCoreObject, type));
                                isConnected = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Returns true when any links are present, including ones that were already in the
            // list before this call.
            return UdtLinks.Any();
        }

        /// <summary>
        /// Reads the OPC UA user data type links from the ClientInterface expando.
        /// </summary>
        /// <param name="oldClientInterfaceName">The client interface core object id before the rename.</param>
        /// <param name="oldListName">The name of the list before it was renamed, and also the core object id.</param>
        private bool RestoreLinksFromExpando(string oldClientInterfaceName = null, string oldListName = null)
        {
            var expandoData = m_ClientInterface?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            // An empty or missing blob falls back to the older storage data block format, passing
            // the old names through for rename handling.
            if (!(expandoData?.GetAttribute("LinkedUdts") is CoreBlob blob) || blob.Length <= 0)
            {
                return RestoreUdtLinksFromStorageDbExpando(oldClientInterfaceName, oldListName);
            }

            // A blob written without a version stamp is read with the V1 layout.
            var version = expandoData.GetAttribute("LinkageVersion");
            if (version is null)
            {
                version = (int)LinkageVersion.V1;
            }
            CreateLink((int)version, blob);

            return UdtLinks.Any();
        }

        private enum LinkageVersion
        {
            V1 = 1,
            V2 = 2
        }

        /// <summary>
        /// Reads the OPC UA user data type links from the StorageDb expando.
        /// </summary>
        /// <param name="clientInterfaceName">The client interface core object id before the rename.</param>
        /// <param name="oldListName">The name of the list before it was renamed, and also the core object id.</param>
        private bool RestoreUdtLinksFromStorageDbExpando(string clientInterfaceName = null, string oldListName = null)
        {
            var expandoData = StorageDb.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
            if (expandoData == null)
            {
                return false;
            }

            var udtLinks = expandoData.GetAttribute("LinkedUdts") as string;
            if (string.IsNullOrEmpty(udtLinks))
            {
                return false;
            }

            if (string.IsNullOrEmpty(clientInterfaceName))
            {
                clientInterfaceName = m_ClientInterface.GetName();
            }

            // Finds the linked UDTs.
            var nodeListHandlers = GetListHandlers();
            // Unlike the data bag reader, empty entries are kept here; they find no block and are
            // skipped, but they still count in unpackedLinks.
            var unpackedLinks = udtLinks.Split(new char[] { ';' }).ToList();
            foreach (var udt in unpackedLinks)
            {
                // When the stored name is not found, the UDT named after the old list is tried, so
                // several entries may resolve to the same UDT.
                var udtCoreObject = m_BlockService.FindBlockByName(m_ControllerTarget, BlockClass.Technological, udt) ?? 
                    m_BlockService.FindBlockByName(m_ControllerTarget, BlockClass.Technological, clientInterfaceName + "." + oldListName); // TagGroup UDTs can be named after the old list name.
                if (udtCoreObject is null)
                {
                    continue;
                }

                // The second dot-separated part of the UDT name is taken as the list name, for
                // example "Iface.List1.Method" gives "List1"; a name without a dot makes the index
                // throw.
                var udtLinkedName = udtCoreObject.GetName().Split('.')?[1] ?? string.Empty;

                bool matchFound = false;
                foreach (var nodeType in nodeListHandlers)
                {
                    foreach (var listHandler in nodeType.Value)
                    {
                        if (listHandler.Name.Equals(udtLinkedName) || oldListName?.Equals(udtLinkedName) == true)
                        {
                            IDataNode matchNode = null;
                            var type = OpcUaObjectType.NodeList;

                            if (nodeType.Key == "Method")
                            {
                                matchNode = FindMethodNode(listHandler, clientInterfaceName, udtCoreObject, ref type);
                            }
                            UdtLinks.Add(new UdtLink(matchNode, listHandler, udtCoreObject, type));
                            matchFound = true;
                            break;
                        }
                    }

                    if (matchFound)
                    {
                        break;
                    }
                }
            }

            if (UdtLinks.Any())
            {
                // The storage data block entry is cleared only when every stored entry produced a
                // link, so partly restored data stays available for a later attempt. Links already
                // in the list before this call also count toward the total.
                if (UdtLinks.Count == unpackedLinks.Count) // Cannot clear links until all are updated
                {
                    expandoData.SetAttribute("LinkedUdts", null);
                }
                // Restored links must be written to the interface expando on the next save, since
                // the storage data block may just have been cleared.
                m_SaveToExpando = true;
                return true;
            }

            return false;
        }

        private IDataNode FindMethodNode(IInterfaceListHandler list, string clientInterfaceName, ICoreObject udt, ref OpcUaObjectType objectType)
        {
            ListDataNode matchingNode = null;

            var udtName = udt.GetName();
            var nodes = new List<ListDataNode>(list.GetListNodes().OfType<ListDataNode>());

            // Every node is tested and the last match wins, so when several node names match, the
            // later node in the list is chosen.
            foreach (var node in nodes)
            {
                // Append a '.' to the object name if not found in name: the name should be followed by '.' if not, the md does not reference the list/object.
                if (udtName.Contains(clientInterfaceName + "." + list.Name + "." + node.NodeName + "."))
                {
                    matchingNode = node;
                    if (udtName.Contains(clientInterfaceName + "." + list.Name + "." + matchingNode.NodeName + ".Inputs"))
                    {
                        objectType = OpcUaObjectType.MethodInput;
                    }
                    else if (udtName.Contains(clientInterfaceName + "." + list.Name + "." + matchingNode.NodeName + ".Outputs"))
                    {
                        objectType = OpcUaObjectType.MethodOutput;
                    }
                }
            }
            return matchingNode;
        }

        private IDataNode FindStructNode(IInterfaceListHandler list, string udtName, ref OpcUaObjectType objectType)
        {
            // The second dot-separated part of the UDT name is the structure name; the first node
            // whose type contains it is linked, so a short name can match a longer type.
            var structName = udtName.Split('.')[1];

            IDataNode node = new List<ListDataNode>(list.GetListNodes().OfType<ListDataNode>()).FirstOrDefault(x => x.NodeType.Contains(structName));

            objectType = OpcUaObjectType.StructuredNode;
            return node;
        }

        private IDictionary<string, List<IInterfaceListHandler>> GetListHandlers()
        {
            return m_ClientInterfaceListsHandler.GetClientInterfaceHandlers;
        }

        private UdtLink FindLinkByList(IInterfaceListHandler listHandler)
        {
            // First check for objects that don't have a node list, and then for.
            var link = UdtLinks.FirstOrDefault(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && x.ObjectType == OpcUaObjectType.NodeList);

            if (link == null)
            {
                link = UdtLinks.FirstOrDefault(x => (x.NodeListName == listHandler.Name) && x.ObjectType == OpcUaObjectType.NodeList);
                if (link != null)
                {
                    // Update links lists core object id that could not be found after inserting the node list.
                    link.NodeListCoreObjectId = listHandler.CoreObjectId;
                }
            }

            return link;
        }

        private List<UdtLink> FindLinksByList(IInterfaceListHandler listHandler, string oldName)
        {
            // Structure links are excluded because a structure UDT name does not contain the list
            // name.
            var links = UdtLinks.Where(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && !(x.ObjectType == OpcUaObjectType.StructuredNode)).ToList();
            if (!links.Any())
            {
                links = UdtLinks.Where(x => (x.NodeListName == oldName) && !(x.ObjectType == OpcUaObjectType.StructuredNode)).ToList();
                if (links.Any())
                {
                    // Update links lists core object id that could not be found after inserting the node list.
                    links.ForEach(x => { x.NodeListCoreObjectId = listHandler.CoreObjectId; x.NodeListName = listHandler.Name; });
                }
            }

            return links;
        }

        private UdtLink FindLinkByNode(IInterfaceListHandler listHandler, ListDataNode node, string nodeId, OpcUaObjectType objectType)
        {
            var nodeType = IsArray(node) ? GetArrayType(node.NodeType) : node.NodeType;
            UdtLink link;

            // Nodes without an id are matched first by the expected UDT name "Interface.Type",
            // then by stored data type.
            if (string.IsNullOrEmpty(nodeId))
            {
                link = UdtLinks.FirstOrDefault(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && x.UdtName.Equals(m_ClientInterface.GetName() + "." + nodeType) && x.ObjectType == objectType);
                if (link == null)
                {
                    // Basic types do not have nodeIds
                    link = UdtLinks.FirstOrDefault(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && (x.NodeDataType == nodeType) && x.ObjectType == objectType);
                }
            }
            else
            {
                link = UdtLinks.FirstOrDefault(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && (x.NodeId == nodeId) && x.ObjectType == objectType);
            }

            // If the core object id lookup fails, the list name is tried, with the same split
            // between nodes with and without an id.
            if (link == null)
            {
                if (string.IsNullOrEmpty(nodeId))
                {
                    link = UdtLinks.FirstOrDefault(x => (x.NodeListName == listHandler.Name) && x.UdtName.Equals(m_ClientInterface.GetName() + "." + nodeType) && x.ObjectType == objectType);
                }
                else
                {
                    link = UdtLinks.FirstOrDefault(x => (x.NodeListName == listHandler.Name && x.NodeId == nodeId) && x.ObjectType == objectType);
                }

                if (link != null)
                {
                    // Update links lists core object id that could not be found after inserting the node list.
                    link.NodeListCoreObjectId = listHandler.CoreObjectId;
                }
            }

            return link;
        }

        /// <summary>
        /// See https://regex101.com
        /// bool    District[1..5] of bool            -> bool
        /// String  District[1..5, 1..3] of String    -> String
        /// Real    District[1..5, 1..3, 1..2] of Real-> Real,
        /// Byte    RefArray[1..1, 1..1]of Byte       -> Byte
        /// </summary>
        /// <param name="nodeType"></param>
        private string GetArrayType(string nodeType)
        {
            // Matches the " of Type" tail of an array declaration; the type is what follows the
            // last ']' and the last space, as in "Array[1..5, 1..3] of Real" giving "Real".
            var regex = new Regex(@"\d*.\s*of\s.*$");
            var match = regex.Match(nodeType);

            if (match.Success)
            {
                var val = match.Captures[0].Value.Split(new char[] { ']' }).LastOrDefault();
                return val?.Split(new char[] { ' ' }).LastOrDefault();
            }

            // Non-array types give an empty string, which then matches no link by data type.
            return string.Empty;
        }

        private List<UdtLink> FindLinksByNode(IInterfaceListHandler listHandler, string nodeId)
        {
            var links = UdtLinks.Where(x => (x.NodeListCoreObjectId == listHandler.CoreObjectId) && (x.NodeId == nodeId)).ToList();
            if (!links.Any())
            {
                links = UdtLinks.Where(x => (x.NodeListName == listHandler.Name) && (x.NodeId == nodeId)).ToList();
                if (links.Any())
                {
                    // Update links lists core object id that could not be found after inserting the node list.
                    links.ForEach(x => x.NodeListCoreObjectId = listHandler.CoreObjectId);
                }
            }

            return links;
        }

        private ICoreObject FindLinkedUdt(UdtLink link)
        {
            // The GUID is tried first because it survives renames; a GUID that resolves to an
            // object on another controller is ignored.
            var udt = m_ObjectFrameNavigationService.LookupCoreObject(new Guid(link.UdtGuid));
            if (udt != null && udt.GetTarget().Id == m_ControllerTarget.Id)
            {
                var udtName = udt.GetName();
                // The stored name follows the UDT when it was renamed outside OPC UA.
                if (!link.UdtName.Equals(udtName)) // update link to most recent name
                {
                    link.UdtName = udtName;
                }
                return udt;
            }

            // Lookup by name covers imported or downloaded projects where the GUID changed; the
            // new GUID is stored back into the link.
            udt = m_BlockService?.FindBlockByName(m_ControllerTarget, BlockClass.Technological, link.UdtName);
            if (udt != null)
            {
                link.UdtGuid = udt.Guid.ToString();
            }
            else
            { // Restore will remove broken links: this can occur if a user attempts to create a link on an already linked Udt
                // Unresolved links are removed from the list on the next expando save.
                LinksToRemove.Add(link);
            }
            return udt;
        }

        private IClientConfigurationDataHandler GetDataHandler(string coreObjectId)
        {
            return
                ((m_ControllerTarget.GetWorkingContext().DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?
                    .GetService(typeof(IOpcUaService)) as IOpcUaService)?.GetDataHandler(coreObjectId) as
                IClientConfigurationDataHandler;
        }

        private ICoreObject GetClientConfigurationDb()
        {
            var clientConfigDbGuid = (m_ClientInterface?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet)?.GetAttribute("ConfigDbGuid") as string;

            if (!string.IsNullOrEmpty(clientConfigDbGuid))
            {
                return m_ObjectFrameNavigationService.LookupCoreObject(new Guid(clientConfigDbGuid));
            }

            return null;
        }

        private ICoreObject GetStorageDb()
        {
            var storageDbGuid = (m_ClientInterface?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet)?.GetAttribute("StorageDbGuid") as string;

            if (!string.IsNullOrEmpty(storageDbGuid))
            {
                return m_ObjectFrameNavigationService.LookupCoreObject(new Guid(storageDbGuid));
            }
            return null;
        }

        private string TrimNameLength(string name)
        {
            // Names of 124 characters or more are cut to 123 characters, for example a
            // 130-character name keeps its first 123 characters.
            if (name.Length >= 124) // S7-1200 and S7-1500 supports 124 byte strings.
            {
                name = name.Substring(0, 123);
            }

            return name;
        }

        private void SetCoreObjectName(ICoreObject coreObj, string newName)
        {
            var coreAttributes = coreObj.GetService<IPropertyContainer>()?["Siemens.Automation.ObjectFrame.ICoreAttributes.Name"];

            if (coreAttributes != null)
            {
                coreAttributes.PropertyValue = newName;
            }
        }

        private OpcUaObjectType ParseObjectType(IUdtLinkNotification notification)
        {
            if (notification.Node is ListDataNode listNode)
            {
                if (listNode.IsInputArgument)
                {
                    return OpcUaObjectType.MethodInput;
                }
                if (listNode.IsOutputArgument)
                {
                    return OpcUaObjectType.MethodOutput;
                }
            }
            return OpcUaObjectType.NodeList;
        }

        private bool IsStruct(ListDataNode node)
        {
            if (node.HasChildren || node.IsStruct)
            {
                // An input or output argument counts as a structure only if it is itself the
                // argument node.
                if (node.IsInputArgument || node.IsOutputArgument)
                {
                    if (!node.IsArgument)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private bool IsArray(ListDataNode node)
        {
            if (node.IsArray)
            {
                return true;
            }

            // See the method GetArrayType above
            var regex = new Regex(@"\[((-?\d+\.\.-?\d+)(\,\s)?)+\]");
            var match = regex.Match(node.NodeType);
            return match.Success;
        }

        /// <summary>
        /// Opens the storage and client config data blocks, and if a method node is being updated,
        /// that the properties reflect the new node id.
        /// </summary>
        private void UpdateDataBlocks(string oldName, string newName, string nodeListName = null)
        {
            var storageDbUpdater = new StorageDataBlockWriter(StorageDb, ConfigDb, m_ObjectFrameNavigationService);
            // When a method list name is given, only the storage data block is updated, and the
            // config data block is left untouched.
            if (storageDbUpdater != null)
            {
                if (!string.IsNullOrEmpty(nodeListName))
                {
                    storageDbUpdater.HandleMethodRename(nodeListName, oldName, newName);
                    return;
                }
                else
                {
                     storageDbUpdater.HandleNodeListRename(oldName, newName);
                }
            }

            var configDbUpdater = new ConfigDataBlockWriter(ConfigDb);
            {
                configDbUpdater?.HandleNodeListRename(oldName, newName);
            }
        }

        private void CreateLink(int version, CoreBlob blob)
        {
            // The blob starts with an Int32 count, then per link a run of length-prefixed strings
            // in the exact order AddLinksToExpando writes them; V1 lacks NodeDataType, so reading
            // a V1 blob with the V2 layout would shift every field after NodeId by one.
            using (var stream = blob.GetStream())
            using (var reader = new BinaryReader(stream))
            {
                var count = reader.ReadInt32();
                for (int currentPosition = 0; currentPosition < count; currentPosition++)
                {
                    var link = new UdtLink();

                    // Any version other than 1 or 2 still adds a link per count, but with every
                    // field left at its default.
                    if (version == (int)LinkageVersion.V1)
                    {
                        link.UdtName = reader.ReadString();
                        link.NodeListCoreObjectId = reader.ReadString();
                        link.NodeListName = reader.ReadString();
                        link.NodeId = reader.ReadString();
                        link.UdtGuid = reader.ReadString();
                        // An unrecognised object type string falls back to NodeList instead of
                        // failing the whole restore.
                        link.ObjectType = OpcUaObjectType.TryParse(reader.ReadString(), out OpcUaObjectType opcUaObjectType)
                            ? opcUaObjectType
                            : OpcUaObjectType.NodeList;
                    }
                    else if (version == (int)LinkageVersion.V2)
                    {
                        link.UdtName = reader.ReadString();
                        link.NodeListCoreObjectId = reader.ReadString();
                        link.NodeListName = reader.ReadString();
                        link.NodeId = reader.ReadString();
                        link.NodeDataType = reader.ReadString();
                        link.UdtGuid = reader.ReadString();
                        link.ObjectType = OpcUaObjectType.TryParse(reader.ReadString(), out OpcUaObjectType opcUaObjectType)
                            ? opcUaObjectType
                            : OpcUaObjectType.NodeList;
                    }

                    // Links are appended, not replaced; a link for a UDT that is already in
                    // UdtLinks is skipped so the in-memory entry is kept.
                    if (UdtLinks.All(x => x.UdtGuid != link.UdtGuid))
                    {
                        UdtLinks.Add(link);
                    }
                }
            }
        }

        #endregion
    }
}
