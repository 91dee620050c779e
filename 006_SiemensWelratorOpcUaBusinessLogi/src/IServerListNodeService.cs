/*
 * Fills a caller's view with server interface nodes through a createNewNode callback. Import from
 * a file (cancelable), read, refresh and undo/redo each hand node batches to it, and undo/redo
 * first receives an emptyGrid action.
 */
using System;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IServerListNodeService
  {
    void SetCultureInfo(UaDataServerNode uaDataNode);
    IInterfaceListHandler GetInterfaceHandler();
    IInterfaceListHandler TryCreateEmptyListHandler(string configurationObjectId);
    /// <summary>
    /// createNewNode gets the nodes, an Action and a factory from UaNodeSet and UaInstance to
    /// IDataNode; isOpennessCall defaults to false.
    /// </summary>
    UaNodeSet.ErrorInformation ImportInterface(string fileName, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode, ICancelable cancelable, bool isOpennessCall = false);
    void ReadInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);
    bool ReadInterfaceListSuccessfull();
    void RefreshInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);
    void UndoRedo(Action emptyGrid, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);
  }
}
