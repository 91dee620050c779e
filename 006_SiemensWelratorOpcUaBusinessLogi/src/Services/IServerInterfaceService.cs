/*
 * Declares import and reading of interface nodes, undo/redo, culture setup and node creation.
 * Nodes come either from a file, with error information given back, or from an existing node list.
 * The callback-based import and UndoRedo take a createNewNode delegate that receives a node
 * sequence, an action, and a factory shaped like CreateNewNode.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Import and read interface nodes
    /// </summary>
    internal interface IServerInterfaceService
    {
        #region Import Client Interface nodes

        /// <summary>
        /// Import client interface nodes
        /// .xml or .opc are valid, other extensions are not valid
        /// </summary>
        List<UaDataNode> ImportInterface(String fileName, ICancelable cancelable, out UaNodeSet.ErrorInformation errorInformation);

        List<UaDataNode> ImportOnlineInterface(List<UaDataNode> uaDataNodes);


        #endregion

        #region Read Client Interfaces

        /// <summary>
        /// Read client interface nodes plus corresponding opc model file
        /// </summary>
        IInterfaceListHandler ReadInterfacelist();

        /// <summary>
        /// Works like the parameterless read, but also hands back a list, typed as object, through
        /// an out parameter.
        /// </summary>
        IInterfaceListHandler ReadInterfacelist(out object list);

        #endregion

        #region Undo/Redo

        /// <summary>
        /// Takes a list of configuration ids, a delegate that empties the grid, and the same
        /// createNewNode callback that the callback-based import uses.
        /// </summary>
        void UndoRedo(List<string> configIds, Action emptyGrid, Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode);

        #endregion

        void SetCultureInfo();

        void ClearClientInterfaceListHandler();

        /// <summary>
        /// Builds a UaDataNode from a node set and one instance. Its signature matches the factory
        /// inside the createNewNode delegates, so it can be passed there directly.
        /// </summary>
        UaDataNode CreateNewNode(UaNodeSet uaModel, UaInstance uaNode);

        /// <summary>
        /// Unlike the list-returning import, this overload takes a callback and returns only the
        /// error information.
        /// </summary>
        UaNodeSet.ErrorInformation ImportInterface(string fileName, Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode, ICancelable cancelable);
    }
}
