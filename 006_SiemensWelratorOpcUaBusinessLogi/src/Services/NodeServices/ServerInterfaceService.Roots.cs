using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal partial class ServerInterfaceService
    {
        /// <summary>
        /// the root instances of the parsed nodeset, or null when the parser holds no nodeset
        /// </summary>
        private static List<UaInstance> GetRootNodes(IUaXmlParser parser)
        {
            return parser?.UaNodeSet?.Roots.OfType<UaInstance>().ToList();
        }

        /// <summary>
        /// a list handler of the given type for the configuration object, named after the configuration
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandler(ClientInterfaceListTypes.Types type, string configurationObjectId)
        {
            var configuration = m_ServiceFactory?.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(configurationObjectId);
            return CreateInterfaceListHandler(type, configurationObjectId, configuration?.Name ?? type.ToString());
        }
    }
}
