/*
 * Describes a node that reports its node id, browse name, type, local data, data block type and
 * name as strings. It also gives its root folder and that folder's name, sets named properties,
 * enumerates children and creates an interface list handler.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface ISimaticNode : System.IServiceProvider
    {
        string NodeId();

        string BrowseName();

        string NodeType();

        string LocalData();

        string DataBlockDataType();

        string NodeName();

        object GetRootFolder();

        string GetRootFoldersName();

        void SetPropertyValue(string name, object value);

        IEnumerable<ISimaticNode> GetChildren();

        IInterfaceListHandler CreateInterfaceListHandler();
    }
}
