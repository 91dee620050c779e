/*
 * Combines IDataHandler and IServiceProvider with access to one server configuration. It exposes
 * that configuration's interface lists handler, its name and core object id, a runtime-enabled
 * flag, the server interface XML as a Stream, and a namespace list property adapter.
 */
using System.IO;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IServerConfigurationDataHandler : IDataHandler, System.IServiceProvider
    {
        IServerInterfaceListsHandler GetServerInterfaceListsHandler();
        string GetConfigurationName();
        string GetConfigurationCoreObjectId();
        bool IsRuntimeEnabled { get; }
        Stream GetXmlServerInterface();
        IPropertyAdapter GetNamespaceListAdapter();
    }
}
