/*
 * Domain logic behind the interface editor: it refreshes the interface, places dropped nodes at a
 * start index, replaces local data under a target, tracks node ids in a cache and reports
 * expansion per node, reads or imports the server interface, deletes grid rows, and applies undo
 * or redo through a list handler.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface
{
    /// <summary>
    /// Domain logic for the interface editor. The DragDrop and ReplaceLocalData overloads differ by
    /// node kind (list nodes or UaDataSimaticNode) and by target (browsable, data node or server
    /// node).
    /// </summary>
    internal interface IWelratorInterfaceEditorDomainLogic: IServiceProvider
    {
        /// <summary>
        /// Gets the configuration object identifier.
        /// </summary>
        /// <value>
        /// The configuration object identifier.
        /// </value>
        string ConfigurationObjectId { get; }

        void RefreshWelratorInterface();
        /// <summary>
        /// Only this overload has no drop target; the other three take either an IBrowsable or an
        /// IDataNode target.
        /// </summary>
        void DragDrop(List<ListDataNode> listDataNodes, int startIndex);
        void DragDrop(List<UaDataSimaticNode> listDataNodes, IBrowsable dragDropTarget, int startIndex);
        void DragDrop(IDataNode dragDropTarget, List<ListDataNode> listDataNodes, int startIndex);
        void DragDrop(IDataNode dragDropTarget, List<UaDataSimaticNode> listDataNodes, int startIndex);
        /// <summary>
        /// The first four overloads pair each node kind with an IDataNode target, with and without
        /// a start index; the last two take a server node target or a command with string data.
        /// </summary>
        void ReplaceLocalData(IDataNode dragDropTarget, List<UaDataSimaticNode> nodes);
        void ReplaceLocalData(IDataNode dragDropTarget, List<ListDataNode> nodes);
        void ReplaceLocalData(IDataNode dragDropTarget, List<UaDataSimaticNode> nodes, int startIndex);
        void ReplaceLocalData(IDataNode dragDropTarget, List<ListDataNode> nodes, int startIndex);
        void ReplaceLocalData(UaDataServerNode dragDropTarget, List<UaDataSimaticNode> uaDataWelratorNode);
        void ReplaceLocalData(Automation.CommonServices.ICommand command, string localData);
        /// <summary>
        /// Cache entries are keyed by node id strings, the same key IsNodeExpanded takes.
        /// </summary>
        void AddNodeToCashe(string nodeId);
        void RemoveNodeFromCashe(string nodeId);
        bool IsNodeExpanded(string nodeId);
        /// <summary>
        /// Takes no file, unlike ImportServerInterface, which reads from fileName and can be
        /// stopped through the ICancelable.
        /// </summary>
        void ReadServerInterface();
        /// <summary>
        /// Hands back a RecoverableException as its result, so callers inspect the return value.
        /// </summary>
        RecoverableException ImportServerInterface(string fileName, ICancelable cancelable);

        /// <summary>
        /// Answers per row, so callers can test a row before DeleteRow or before collecting rows
        /// for DeleteRows.
        /// </summary>
        bool CanDeleteRow(OpcUaSimaticGridRow row);
        void DeleteRow(OpcUaSimaticGridRow row);
        void DeleteRows(List<OpcUaSimaticGridRow> rows);
        /// <summary>
        /// Undo or redo works on a whole IInterfaceListHandler rather than on individual rows.
        /// </summary>
        void UndoRedo(IInterfaceListHandler handler);
    }
}
