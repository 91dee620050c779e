/*
 * Extends ITreeNode with two Create overloads, taking UaDataNode or ListDataNode items. Each
 * returns an IMethodList and passes the new list's handler out.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface IMethodListFolder : ITreeNode
    {
        IMethodList Create(IReadOnlyList<UaDataNode> nodes, out IInterfaceListHandler clientInterfaceListHandler);
        IMethodList Create(IReadOnlyList<ListDataNode> nodes, out IInterfaceListHandler clientInterfaceListHandler);
    }
}
