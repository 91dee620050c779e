using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Thin facade over the drag-drop engines. It keeps no per-operation state: every call builds a
    /// fresh engine from the stored client configuration id and OPC UA service, so nothing carries
    /// over between drops.
    /// </summary>
    internal class DragDropNodeService : IDragDropNodeService
    {
        private readonly string m_ClientConfigurationObjectId;

        private readonly IOpcUaService m_OpcUaService;

        /// <summary>
        /// Both arguments are expected non-null. The service reference is stored before the
        /// ServiceFactory check, so it is set even when that check returns early.
        /// </summary>
        public DragDropNodeService([NotNull] string clientConfigurationObjectId, [NotNull] IOpcUaService opcUaService)
        {
            this.m_OpcUaService = opcUaService;
            if (opcUaService?.ServiceFactory == null)
            {
                return;
            }

            this.m_ClientConfigurationObjectId = clientConfigurationObjectId;
        }

        /// <summary>
        /// Called if nodes need to be replaced from companion spec to ServerInterfaceGrid
        /// </summary>
        /// <param name="nodes">DataNode with NodeList</param>
        /// <param name="selectedNodes">New node which will be next to old node</param>
        void IDragDropNodeService.ReplaceLocalDataFromACompanionSpec(UaDataServerNode nodes, List<UaDataArgumentNode> selectedNodes, IGuiUpdater guiUpdater)
        {
            // A new engine is built per call and discarded afterwards. Settings that must last
            // across drops cannot be kept on the engine instance.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.ReplaceLocalData(nodes, selectedNodes, guiUpdater);
        }

        /// <summary>
        /// Called if nodes need to be dragged and dropped to ClientInterfaceGrid
        /// </summary>
        /// <param name="nodes">UaDataServerNode which contains list of UADataSimaticNodes</param>
        /// <param name="selectedNodes">selectedNodes are the nodes which should be inserted to clientInterfaceGrid</param>
        void IDragDropNodeService.DragDropToACustomServerInterface(
            UaDataServerNode nodes,
            List<UaDataSimaticNode> selectedNodes,
            IGuiUpdater guiUpdater)
        {
            // The custom server interface path goes through the server-grid engine, the same
            // engine as the replace operations.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.DragDropToACustomServerInterfaceData(nodes, selectedNodes, guiUpdater);
        }

        /// <summary>
        /// Called if nodes need to be dragged and dropped to ServerInterfaceGrid
        /// </summary>
        /// <param name="nodes">UaDataServerNode which contains list of UADataSimaticNodes</param>
        /// <param name="selectedNodes">selectedNodes are the nodes which should be inserted to clientInterfaceGrid</param>
        void IDragDropNodeService.ReplaceLocalDataFromACompanionSpec(UaDataServerNode nodes, List<UaDataSimaticNode> selectedNodes, IGuiUpdater guiUpdater)
        {
            // This overload takes Simatic nodes. It routes to ReplaceLocalDataFromACompanionSpec,
            // while the argument-node overload above routes to ReplaceLocalData.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.ReplaceLocalDataFromACompanionSpec(nodes, selectedNodes, guiUpdater);
        }

        /// <summary>
        /// Called if nodes need to be dragged and dropped to ServerInterfaceGrid
        /// </summary>
        /// <param name="nodes">UaDataServerNode which contains list of UADataSimaticNodes</param>
        /// <param name="selectedNode">selectedNodes are the nodes which should be inserted to clientInterfaceGrid</param>
        void IDragDropNodeService.ReplaceLocalData(
            object nodes,
            object selectedNode,
            IGuiUpdater guiUpdater)
        {
            // Both arguments are passed as object. The engine decides what they are, so type
            // mismatches surface there and not at compile time.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.ReplaceLocalData(nodes, selectedNode, guiUpdater);
        }

        /// <summary>
        /// Called if nodes need to be dragged and dropped to ServerInterfaceGrid
        /// </summary>
        /// <param name="nodes">UaDataServerNode which contains list of UADataSimaticNodes</param>
        /// <param name="selectedNode">selectedNodes are the nodes which should be inserted to clientInterfaceGrid</param>
        /// <param name="startIndex">index where the first selectedNode should be inserted</param>
        void IDragDropNodeService.ReplaceLocalData(
            object nodes,
            object selectedNode,
            int startIndex,
            IGuiUpdater guiUpdater)
        {
            // startIndex places the first selected node. The rest follow it in the order the
            // engine gives them.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.ReplaceLocalData(nodes, selectedNode, startIndex, guiUpdater);
        }

        /// <summary>
        /// Called if Nodes need to be Moved up or down within the ClientInterfaceGrid
        /// </summary>
        void IDragDropNodeService.DragDrop(object nodes, int startIndex, IBrowsable dragDropTarget, ServerInterfaceListTypes.Types listType, IGuiUpdater guiUpdater)
        {
            // Reordering within a grid uses the server-grid engine together with the list type
            // that selects which interface list is changed.
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.DragDropNodes(nodes, startIndex, dragDropTarget, listType, guiUpdater);
        }

        /// <summary>
        /// Called if nodes need to be dragged and dropped to ServerInterfaceGrid
        /// </summary>
        /// <param name="nodes">UaDataServerNode which contains list of UADataSimaticNodes</param>
        /// <param name="dragDropTarget">selectedNodes are the nodes which should be inserted to clientInterfaceGrid</param>
        void IDragDropNodeService.DragDrop(object nodes, object dragDropTarget, IGuiUpdater guiUpdater)
        {
            var engine = new ServerInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.DragDropNodes(nodes, dragDropTarget, guiUpdater);
        }

        /// <summary>
        /// Drags and drops a selected node from the selectedtree.
        /// </summary>
        void IDragDropNodeService.DragDrop(object nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            // Drops that come from the selected tree are the only DragDrop overload handled by the
            // client-grid engine.
            var engine = new ClientInterfaceGridDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.DragDropNodes(nodes, startIndex, selectedTreeNode, guiUpdater);
        }

        /// <summary>
        /// Called from server interface tree drag drop handler to move or copy a node to the selected server interface or client interface
        /// </summary>
        /// <param name="nodes">Dragged Nodes</param>
        /// <param name="targetNode">The target where the node should moved or copied to</param>
        void IDragDropNodeService.TreeDragDrop(
            object nodes,
            IDataNode targetNode,
            Func<IFeedbackParameters, IFeedbackResult> showFeedback,
            Action<IInterfaceListHandler, IDataNode> updatePanels,
            Func<ICommand, MultiLanguageString> undoDescription,
            Action<IInterfaceListHandler> writeContent)
        {
            // The tree engine receives UI callbacks for feedback, panel refresh, undo text and
            // content writing, so it stays free of direct GUI references.
            var engine = new ClientInterfaceTreeDragDropEngine(this.m_ClientConfigurationObjectId, this.m_OpcUaService);
            engine.DragDrop(nodes, targetNode, showFeedback, updatePanels, undoDescription, writeContent);
        }
    }
}
