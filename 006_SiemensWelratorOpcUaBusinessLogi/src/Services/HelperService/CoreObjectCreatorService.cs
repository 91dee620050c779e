/*
 * Creates read, write, method, node and element list objects under a configuration object looked
 * up by id. Each is named with a base name and the first numeric suffix not yet used below that
 * configuration. The core object factory and navigation service are fetched from the OPC UA
 * service's factory on every access. An unknown configuration id, or any null along that chain,
 * makes a create method return null instead of throwing.
 */
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService
{
    /// <summary>
    /// creates the core objects behind the lists of a client or server interface, under the
    /// configuration object, with names not yet used among its lists
    /// </summary>
    internal class CoreObjectCreatorService : ICoreObjectCreatorService
    {
        private readonly IOpcUaService m_OpcUaService;

        public CoreObjectCreatorService(IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;
        }

        /// <summary>
        /// Resolved anew on each use rather than held, so it reflects whatever the service factory
        /// returns at that moment.
        /// </summary>
        private ICoreObjectFactory Factory => m_OpcUaService?.ServiceFactory?.GetService<ICoreObjectFactory>();

        private IObjectFrameNavigationService Navigation => m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();

        /// <summary>
        /// Dispatches on the list type to the matching create method; any other type yields null.
        /// </summary>
        public ICoreObject CreateCorrespondingCoreList(string commandId, string configurationObject, ClientInterfaceListTypes.Types type)
        {
            switch (type)
            {
                case ClientInterfaceListTypes.Types.Read:
                    return CreateCoreReadList(configurationObject);
                case ClientInterfaceListTypes.Types.Write:
                    return CreateCoreWriteList(configurationObject);
                case ClientInterfaceListTypes.Types.Method:
                    return CreateCoreMethodList(configurationObject);
                default:
                    return null;
            }
        }

        public ICoreObject FindCoreObject(string id)
        {
            return Navigation?.LookupCoreObject(id);
        }

        public ICoreObject CreateCoreMethodList(string configurationObject)
        {
            var configuration = FindCoreObject(configurationObject);
            // The configuration is looked up first so UniqueName can scan what lies below it. A
            // missing configuration returns null before the factory is touched.
            return configuration == null ? null : Factory?.CreateOpcUaClientMethodListData(configuration, UniqueName(configuration, "Method list"));
        }

        public ICoreObject CreateCoreReadList(string configurationObject)
        {
            var configuration = FindCoreObject(configurationObject);
            return configuration == null ? null : Factory?.CreateOpcUaClientReadListData(configuration, UniqueName(configuration, "Read list"));
        }

        public ICoreObject CreateCoreWriteList(string configurationObject)
        {
            var configuration = FindCoreObject(configurationObject);
            return configuration == null ? null : Factory?.CreateOpcUaClientWriteListData(configuration, UniqueName(configuration, "Write list"));
        }

        public ICoreObject CreateCoreSimaticNodeList(string configurationObject)
        {
            var configuration = FindCoreObject(configurationObject);
            return configuration == null ? null : Factory?.CreateOpcUaWelratorListNode(configuration, UniqueName(configuration, "Node list"));
        }

        public ICoreObject CreateCoreSimaticElementNodeList(string configurationObject)
        {
            var configuration = FindCoreObject(configurationObject);
            return configuration == null ? null : Factory?.CreateOpcUaWelratorElementListNode(configuration, UniqueName(configuration, "Element list"));
        }

        /// <summary>
        /// the base name with the first number no object below the configuration uses
        /// </summary>
        private static string UniqueName(ICoreObject configuration, string baseName)
        {
            // Names of all descendants are collected, not only lists. If the configuration is not
            // a CoreObject, the list is null and suffix 1 is taken unchecked.
            var used = (configuration as CoreObject)?.Descendants().Select(o => o.Name).ToList();
            int number = 1;
            // Example: with Read list_1 and Read list_2 present, 1 and 2 are skipped and Read
            // list_3 is returned. Gaps are filled, so with only Read list_2 present the result is
            // Read list_1.
            while (used != null && used.Contains(baseName + "_" + number))
            {
                number++;
            }
            return baseName + "_" + number;
        }
    }
}
