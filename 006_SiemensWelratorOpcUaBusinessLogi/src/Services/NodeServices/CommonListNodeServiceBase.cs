/*
 * Abstract base that resolves the helper services shared by list node services from the OPC UA
 * service's factory and keeps them, with the configuration object id, in read-only protected
 * fields.
 */
using JetBrains.Annotations;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal abstract class CommonListNodeServiceBase
    {
        protected readonly IServiceFactory m_ServiceFactory;
        protected readonly string m_ConfigurationObjectId;
        protected readonly ICoreObjectCreatorService m_CoreObjectCreatorService;
        protected readonly IFeedbackDisplayerService m_FeedbackDisplayerService;
        protected readonly IRenamingService m_RenamingService;
        protected readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        protected readonly IOpcUaService m_OpcUaService;

        protected CommonListNodeServiceBase([CanBeNull] string configurationObjectId, [CanBeNull] IOpcUaService
            opcUaService)
        {
            // If the service is null or the id is null or empty, the constructor returns early and
            // every field stays null, so derived classes must cope with a partly initialized base.
            if (opcUaService == null)
                return;

            if (string.IsNullOrEmpty(configurationObjectId))
                return;

            m_ConfigurationObjectId = configurationObjectId;
            m_OpcUaService = opcUaService;
            m_ServiceFactory = opcUaService.ServiceFactory;
            m_FeedbackDisplayerService = m_ServiceFactory.GetService<IFeedbackDisplayerService>();
            // The core object creator is built directly from the OPC UA service rather than taken
            // from the factory, so each instance gets its own creator.
            m_CoreObjectCreatorService = new CoreObjectCreatorService(opcUaService);
            m_ObjectFrameNavigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            m_RenamingService = m_ServiceFactory.GetService<IRenamingService>();
        }
    }
}
