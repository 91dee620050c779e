using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Service to import new client interface lists
    /// </summary>
    internal interface IListNodeService
    {

        /// <summary>
        /// Creates a new method list based on the provided information,
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IMethodList CreateNewMethodList(IReadOnlyList<UaDataNode> nodes, IMethodListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Creates a new method list based on the provided information, from existing list nodes
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IMethodList CreateNewMethodList(IReadOnlyList<ListDataNode> nodes, IMethodListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Creates a new read list based on the provided information,
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IReadList CreateNewReadList(IReadOnlyList<UaDataNode> nodes, IReadListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Creates a new read list based on the provided information, from existing list nodes
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IReadList CreateNewReadList(IReadOnlyList<ListDataNode> nodes, IReadListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Creates a new write list based on the provided information,
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IWriteList CreateNewWriteList(IReadOnlyList<UaDataNode> nodes, IWriteListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Creates a new write list based on the provided information, from existing list nodes
        /// throws an exception if there is no clientInterfaceConfiguration!!
        /// </summary>
        IWriteList CreateNewWriteList(IReadOnlyList<ListDataNode> nodes, IWriteListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler);

        /// <summary>
        /// Deletes the given data and hands back persistence and reselection through callbacks:
        /// writeContent stores the changed handler, findNode finds a row by id in a list, and
        /// setSelectedRow selects it after the delete.
        /// </summary>
        void Delete(object data, Action<IInterfaceListHandler> writeContent, Action<string, IDataNode> setSelectedRow, Func<string, IList, IDataNode> findNode);

        /// <summary>
        /// Inserts nodes into the selected client interface list, starting at inStartIndex, and
        /// returns the handler that was changed.
        /// </summary>
        IInterfaceListHandler Insert(IReadOnlyCollection<UaDataNode> uaDataNodes, int inStartIndex, IGuiUpdater guiUpdater);

        /// <summary>
        /// isObject marks an object insert. uniqueDataNodes returns the nodes actually added, so
        /// duplicates can be left out, and hasErrors reports problems without throwing.
        /// </summary>
        IInterfaceListHandler Insert(IReadOnlyCollection<UaDataNode> nodes, int startIndex, IGuiUpdater guiUpdater, bool isObject, out IReadOnlyList<ListDataNode> uniqueDataNodes, out bool hasErrors);

        /// <summary>
        /// Same as the overload above, but takes list nodes that already exist, as when moving
        /// within or between lists.
        /// </summary>
        IInterfaceListHandler Insert(IReadOnlyCollection<ListDataNode> nodes, int startIndex, IGuiUpdater guiUpdater, bool isObject, out IReadOnlyList<ListDataNode> uniqueDataNodes, out bool hasErrors);

        /// <summary>
        /// Handler of the client interface list that is currently selected.
        /// </summary>
        IInterfaceListHandler GetSelectedClientInterfaceListHandler();

        /// <summary>
        /// Tells the caller whether the current list is a read, write or method list.
        /// </summary>
        ClientInterfaceListTypes.Types CurrentInterfaceListType();
    }
}
