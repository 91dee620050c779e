using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Registers the configuration object of an opened server interface editor: the list node
    /// services of the factory then work on that configuration. Nothing happens without an id or
    /// without a factory.
    /// </summary>
    internal static class ServerInterfaceRegistrationService
    {
        public static void Register(string configurationObjectId, IServiceFactory serviceFactory)
        {
            if (string.IsNullOrEmpty(configurationObjectId) || serviceFactory == null)
            {
                return;
            }
            serviceFactory.GetService<IListNodeFactoryService>()?.SetConfigurationId(configurationObjectId);
        }
    }
}
