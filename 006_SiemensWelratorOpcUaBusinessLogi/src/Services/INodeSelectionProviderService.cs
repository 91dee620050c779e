/*
 * Declares a shared selection exchange. SetSelection takes a data node, and the getters return the
 * selected client interface, configuration and core object ids, the interface data as an object,
 * and flags for method, read or write lists.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Provides a service to exchange selection
    /// </summary>
    internal interface INodeSelectionProviderService
    {
        void SetSelection(IDataNode data);
        string GetSelectedClientInterfaceId();
        string GetSelectedConfigurationObjectId();
        string GetSelectedCoreObjectId();
        object GetSelectedInterfaceData();

        bool IsMethodList { get; }

        bool IsReadList { get; }

        bool IsWriteList { get; }
    }
}
