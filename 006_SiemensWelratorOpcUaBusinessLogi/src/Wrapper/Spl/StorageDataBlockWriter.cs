/*
 * Rebuilds and renames the members of a storage data block so that it mirrors the client-interface
 * read, write and method lists. AddUdtsToDataBlock first deletes every existing child of the
 * storage block. It then adds one Struct for each read or write list that has a resolvable
 * NodeList link. Finally it adds one Struct for each non-empty method list, holding status and
 * result lists and, for each method with arguments, Inputs/Outputs members typed by the linked
 * UDTs. The storage view is created on first access and cached, so all steps on one writer work on
 * the same view. Rename handlers edit existing members by name without rebuilding.
 */
using OpcUa.Itf;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Misc;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    internal class StorageDataBlockWriter
    {
        private readonly ICoreObject m_StorageDataBlock;
        private readonly ICoreObject m_ConfigDataBlock;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private IMemberDataView m_StorageDataView;
        private IMemberDataView m_ConfigDataView;

        /// <summary>
        /// Created with the Write view on first use and then reused, so members added by one step
        /// are visible to the next.
        /// </summary>
        private IMemberDataView StorageDataView => m_StorageDataView ?? (m_StorageDataView = MemberViewUtils.CreateMemberDataView(m_StorageDataBlock, ViewElements.Write));
        private IMemberDataView ConfigDataView => m_ConfigDataView ?? (m_ConfigDataView = MemberViewUtils.CreateMemberDataView(m_ConfigDataBlock, ViewElements.Write));

        internal StorageDataBlockWriter(ICoreObject storageDataBlock, ICoreObject configDataBlock, IObjectFrameNavigationService objectFrameNavigationService)
        {
            m_StorageDataBlock = storageDataBlock;
            m_ConfigDataBlock = configDataBlock;
            m_ObjectFrameNavigationService = objectFrameNavigationService;
        }

        #region UDTs creation

        internal void AddUdtsToDataBlock(IUdtLinkManagerService udtLinkManager, IClientInterfaceListsHandler listsHandler)
        {
            // Clearing first means a rebuild starts from an empty block instead of adding members
            // beside those of the previous run.
            ResetDataBlock();

            // Every link is passed in, but AddReadWriteUdt returns early for anything other than
            // NodeList links; method links are handled in the next step.
            udtLinkManager.UdtLinks.ForEach(link =>
                AddReadWriteUdt(udtLinkManager, listsHandler, link));

            AddMethodUdtsFromListsHandler(listsHandler, udtLinkManager);
        }
        #endregion

        #region Data block rename
        internal void HandleNodeListRename(string oldName, string newName)
        {
            // Matching is exact and case-sensitive; SingleOrDefault throws if two children share
            // the name, and no match leaves the block unchanged.
            var listMember = StorageDataView.Children.SingleOrDefault(member => member.Name.Equals(oldName));
            if (listMember != null)
            {
                listMember.Name = newName;
            }
        }

        internal void HandleMethodRename(string listName, string oldName, string newName)
        {
            // A missing list or method member is skipped without error.
            var methodListMember = StorageDataView.Children.SingleOrDefault(member => member.Name.Equals(listName));
            if (methodListMember != null)
            {
                var methodMember = methodListMember.Children.SingleOrDefault(member => member.Name.Equals(oldName));
                if (methodMember != null)
                {
                    methodMember.Name = newName;
                }
            }
        }
        #endregion

        #region Private helpers
        private void AddMethodUdtsFromListsHandler(IClientInterfaceListsHandler listsHandler, IUdtLinkManagerService udtLinkManager)
        {
            // Keeps only the handler groups keyed by the Method list type name; a null handler
            // dictionary makes methods null, so no method members are added.
            var methods = listsHandler.GetClientInterfaceHandlers?.Where(handler => handler.Key.Equals(ClientInterfaceListTypes.Types.Method.ToString())).ToList();
            methods?.ForEach(method => method.Value.ForEach(item => AddMethodUdt(item, udtLinkManager)));
        }

        private void AddMethodUdt(IInterfaceListHandler listHandler, IUdtLinkManagerService udtLinkManager)
        {
            var listName = listHandler.Name;
            var nodeList = listHandler.GetListNodes().OfType<ListDataNode>().ToList();

            // An empty method list produces no member at all, not even an empty Struct.
            if (!nodeList.Any())
            {
                return;
            }

            var methodList = StorageDataView.AddChild(listName, "Struct");
            // The HMI flag is only cleared when the member allows writing that property; otherwise
            // it keeps its default.
            if (methodList.IsChangeable(MemberProperty.Write))
            {
                methodList.IsHmiAccessible = false;
            }

            // One less than the node count, inserted into the status and result type templates;
            // for example, 4 method nodes give 3.
            var nodeCount = nodeList.Count - 1;

            var methodsUdtStatusList = String.Format(StorageDb.TypeDictionary[StorageDb.MethodStatusList], nodeCount);
            methodList.AddChild(StorageDb.MethodStatusList, methodsUdtStatusList);

            var methodsUdtResultList = String.Format(StorageDb.TypeDictionary[StorageDb.MethodResultList], nodeCount);
            methodList.AddChild(StorageDb.MethodResultList, methodsUdtResultList);

            foreach (var methodNode in nodeList)
            {
                // Methods without argument children get no Struct of their own, although they
                // still count toward nodeCount.
                if (methodNode.HasChildren)
                {
                    var method = methodList.AddChild(methodNode.NodeName, "Struct");
                    if (!string.IsNullOrEmpty(methodNode.Description))
                    {
                        method.Comment = methodNode.Description;
                    }

                    // add child nodes
                    foreach (var argument in methodNode.Children)
                    {
                        var argumentType = (argument.IsInputArgument) ? OpcUaObjectType.MethodInput : OpcUaObjectType.MethodOutput;
                        // Links are matched on the method's NodeId, not the argument's, so every
                        // input argument of a method resolves to the same input UDT.
                        var links = udtLinkManager.UdtLinks.Where(x => x.ObjectType == argumentType && x.NodeId == methodNode.NodeId).ToList();

                        ICoreObject udt = null;
                        // The first link whose UDT resolves wins. Links tried before it that do
                        // not resolve are removed from UdtLinks; this is possible inside the loop
                        // because links is a separate list built by ToList. An empty guid looks up
                        // Guid.Empty.
                        foreach (var link in links)
                        {
                            udt = m_ObjectFrameNavigationService.LookupCoreObject(!string.IsNullOrEmpty(link?.UdtGuid) ? new Guid(link.UdtGuid) : Guid.Empty);
                            if (udt != null)
                            {
                                break;
                            }
                            udtLinkManager.UdtLinks.Remove(link);
                        }

                        if (udt != null)
                        {
                            // Shortens the UDT name according to the method name's length; see
                            // TrimMethodUdtNameLength.
                            var udtName = TrimMethodUdtNameLength(udt.GetName(), methodNode.NodeName.Length);
                            var udtArgument = method.AddChild((argumentType == OpcUaObjectType.MethodInput) ? "Inputs" : "Outputs", udtName);
                            if (!string.IsNullOrEmpty(argument?.Description))
                            {
                                udtArgument.Comment = argument.Description;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one Struct named after the read or write list that owns the link. It contains a
        /// Variable typed by the linked UDT and a node status list, plus a timestamp list for read
        /// lists only.
        /// </summary>
        private void AddReadWriteUdt(IUdtLinkManagerService udtLinkManager, IClientInterfaceListsHandler listHandler, UdtLink udtLink)
        {
            if (udtLink.ObjectType != OpcUaObjectType.NodeList)
            {
                return;
            }

            ICoreObject readWriteUdt = m_ObjectFrameNavigationService.LookupCoreObject(!string.IsNullOrEmpty(udtLink.UdtGuid) ? new Guid(udtLink.UdtGuid) : Guid.Empty);

            // An unresolved UDT is queued in LinksToRemove rather than removed from UdtLinks,
            // because the caller is still enumerating UdtLinks at this point.
            if (readWriteUdt == null)
            {
                udtLinkManager.LinksToRemove.Add(udtLink);
                return;
            }
            var listsHandlerDictionary = listHandler.GetClientInterfaceHandlers;
            // A missing key yields a default pair whose Value is null, so the corresponding
            // handler list becomes null.
            var readListHandlers = listsHandlerDictionary.SingleOrDefault(x => x.Key == ClientInterfaceListTypes.Types.Read.ToString()).Value?.ToList();
            var writeListHandlers = listsHandlerDictionary.SingleOrDefault(x => x.Key == ClientInterfaceListTypes.Types.Write.ToString()).Value?.ToList();

            // The read lists are searched first, so a list id found there is treated as a read
            // list even if a write list has the same id.
            var readHandler = readListHandlers?.SingleOrDefault(x => x.CoreObjectId == udtLink.NodeListCoreObjectId);

            IInterfaceListHandler isReadUdt;
            ClientInterfaceListTypes.Types clientInterfaceListType;
            if (readHandler != null)
            {
                isReadUdt = readHandler;
                clientInterfaceListType = ClientInterfaceListTypes.Types.Read;
            }
            else
            {
                isReadUdt = writeListHandlers?.SingleOrDefault(x => x.CoreObjectId == udtLink.NodeListCoreObjectId);
                clientInterfaceListType = ClientInterfaceListTypes.Types.Write;
            }

            // A list id found in neither group adds nothing and does not queue the link for
            // removal.
            if (isReadUdt == null)
            {
                return;
            }
            var udtName = readWriteUdt.GetName();

            var udtNodeCount = GetUdtNodeCount(udtName);

            var udtElement = StorageDataView.AddChild(isReadUdt?.Name, "Struct");

            if (udtElement.IsChangeable(MemberProperty.Write))
            {
                udtElement.IsHmiAccessible = false;
            }

            var udtStatusList = String.Format(StorageDb.TypeDictionary[StorageDb.NodeStatusList], udtNodeCount);
            udtElement.AddChild(StorageDb.Variable, udtName);
            udtElement.AddChild(StorageDb.NodeStatusList, udtStatusList);

            if (clientInterfaceListType == ClientInterfaceListTypes.Types.Read)
            {
                var udtTimeStampList = String.Format(StorageDb.TypeDictionary[StorageDb.TimeStamps], udtNodeCount);
                udtElement.AddChild(StorageDb.TimeStamps, udtTimeStampList);
            }
        }

        /// <summary>
        /// Returns the UDT's member count minus one, or 0 if the UDT is not found or has no
        /// members; a UDT with 5 members gives 4.
        /// </summary>
        private int GetUdtNodeCount(string udtName)
        {
            var udt = GetUdtFromBlockService(udtName);
            if (udt == null)
            {
                return 0;
            }
            var udtDataView = MemberViewUtils.CreateMemberDataView(udt, MemberViewUtils.defaultView);
            var count = udtDataView.ChildrenCount;
            if (count > 0)
            {
                count--;
            }
            return count;
        }

        private ICoreObject GetUdtFromBlockService(string udtName)
        {
            // Searches by name among the UDTs of the storage block's target. The cast throws if
            // the block service does not implement IBlockLookupLegacy.
            ICoreObject beObject = m_StorageDataBlock.GetTarget();
            var blockService = beObject.GetCommonService<IBlockService>();
            return ((IBlockLookupLegacy)blockService).FindBlockByName(beObject, BlockClass.Udt, udtName);
        }

        private void ResetDataBlock()
        {
            // Deleting from the last index down keeps the remaining indices valid while children
            // are removed.
            for (int i = StorageDataView.ChildrenCount - 1; i >= 0; i--)
            {
                StorageDataView.Children[i].Delete();
            }
        }

        private string TrimMethodUdtNameLength(string name, int methodNameLength)
        {
            // The name budget is 117 minus the method name length. A name reaching that budget is
            // cut to one character less: a method name of 17 gives a budget of 100, so a
            // 120-character UDT name becomes 99 characters while a 99-character name stays
            // unchanged.
            var udtNameLength = 117 - methodNameLength;
            if (name.Length >= udtNameLength)
            {
                name = name.Substring(0, (udtNameLength - 1));
            }
            return name;
        }
        #endregion
    }
}
