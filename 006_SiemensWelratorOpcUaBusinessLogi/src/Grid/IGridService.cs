/*
 * Controls a grid of nodes: rebuilding, expanding and collapsing rows by identifier, updating a
 * row from extension information, clearing, refilling from data nodes, exposing the node set and
 * replaying undo or redo for a list handler.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    interface IGridService
    {
        void Rebuild();
        void ExpandRow(object identifier);
        void CollapseRow(object identifier);
        bool IsExpanded(object identifier);

        void UpdateRow(IWelratorExtensionInformation extension);
        UaNodeSet GetNodeSet();
        void ClearGrid();
        /// <summary>
        /// The caller supplies the action that clears the interface and the function that turns a
        /// UaNodeSet and UaInstance into an IDataNode.
        /// </summary>
        void UpdateGrid(IEnumerable<IDataNode> uaDataNodeList, Action clearInterfaceHandler, Func<UaNodeSet, UaInstance, IDataNode> createOpcStructure);
        void UndoRedo(IInterfaceListHandler handler);
    }
}
