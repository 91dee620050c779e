using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Contract for applying dragged nodes to server interface grids, trees and argument lists;
    /// every operation takes a GUI updater so the affected panels can be refreshed afterwards.
    /// </summary>
    internal interface IDragDropNodeService
    {
        /// <summary>
        /// This method handles the dragdrop logic on a data node grid and sets the selected nodes back to the core
        /// </summary>
        void DragDropToACustomServerInterface(UaDataServerNode nodes, List<UaDataSimaticNode> selectedNode, IGuiUpdater guiUpdater);

        /// <summary>
        /// This method handles the dragdrop logic on a data node grid, it replaces all lid paths of the selected nodes
        /// with those of the first for the selected nodes
        /// </summary>
        /// <param name="nodes">The nodes which should replace the mappings of the nodes in the second list</param>
        /// <param name="selectedNode">The nodes which get their mappings replaced</param>
        /// <param name="guiUpdater">The gui updater</param>
        void ReplaceLocalDataFromACompanionSpec(UaDataServerNode nodes, List<UaDataSimaticNode> selectedNode, IGuiUpdater guiUpdater);

        /// <summary>
        /// This method handles the dragdrop logic for the method ARGUMENTS grid, it assigns the mappings of the first nodes to the second nodes
        /// </summary>
        void ReplaceLocalDataFromACompanionSpec(UaDataServerNode nodes, List<UaDataArgumentNode> selectedNodes, IGuiUpdater guiUpdater);

        /// <summary>
        /// Replace local data
        /// </summary>
        void ReplaceLocalData(object nodes, object selectedNode, IGuiUpdater guiUpdater);

        /// <summary>
        /// Replace local data
        /// </summary>
        void ReplaceLocalData(object nodes, object selectedNode, int startIndex, IGuiUpdater guiUpdater);

        /// <summary>
        /// Handels the drag and drop logic
        /// </summary>
        /// <param name="nodes">Draged nodes</param>
        /// <param name="startIndex">Start index of the drop operation</param>
        /// <param name="selectedTreeNode">Drop folder</param>
        /// <param name="guiUpdater">for refreshing the requiered panels</param>
        void DragDrop(object nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater);
        /// <summary>
        /// Overload that takes an explicit browsable drop target and server interface list type, so
        /// the list kind does not have to be derived from a tree node; startIndex is the insert
        /// position within the target.
        /// </summary>
        void DragDrop(object nodes, int startIndex, IBrowsable dragDropTarget, ServerInterfaceListTypes.Types listType, IGuiUpdater guiUpdater);

        /// <summary>
        /// Handels the drag and drop logic
        /// </summary>
        /// <param name="nodes">Draged nodes</param>
        /// <param name="dragDropTarget">NodeTarget where the node is dropped</param>
        /// <param name="guiUpdater">for refreshing the requiered panels</param>
        void DragDrop(object nodes, object dragDropTarget, IGuiUpdater guiUpdater);

        #region OPCUAServerInterface Drag/Drop Methods
        /// <summary>
        /// Handles dragdrop in the OPCUA Server Interface Editor tree
        /// </summary>
        void TreeDragDrop(object nodes, IDataNode targetNode, System.Func<IFeedbackParameters, IFeedbackResult> showFeedback, System.Action<IInterfaceListHandler, IDataNode> updatePanels, System.Func<ICommand, MultiLanguageString> undoDescription, System.Action<IInterfaceListHandler> writeContent);
        
        #endregion
    }
}
