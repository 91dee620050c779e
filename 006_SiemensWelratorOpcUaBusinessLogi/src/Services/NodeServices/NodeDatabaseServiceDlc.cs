using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Provides the node database service
    /// </summary>
    internal class NodeDatabaseServiceDlc : DlcBase, IServiceProvider
    {
        /// <summary>
        /// ID of the dlc.
        /// </summary>
        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.NodeDatabaseServiceDlc";

        /// <summary>
        /// The node service database instance
        /// </summary>
        private INodeDatabaseService m_NodeServiceDatabase;

        /// <summary>
        /// Prepares the services after attach
        /// </summary>
        protected override void PostAttach()
        {
            // Load the OpcUaService dlc
            var opcUaServiceDlc = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;

            // Cast the service to IOpcUaService
            var opcUaService = opcUaServiceDlc?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            // If the OpcUaService dlc or its IOpcUaService cannot be obtained, the database is
            // still created, with a null service factory.
            m_NodeServiceDatabase = new NodeDatabaseService(opcUaService?.ServiceFactory);
            // The database exists before the base attach completes, so GetService can return it
            // afterwards.
            base.PostAttach();
        }

        /// <summary>
        /// Method provides access to the exposed services. getting INodeDatabase instance is enabled.
        /// </summary>
        /// <param name="serviceType">The service type to get. Currently there is INodeDatabaseService</param>
        public object GetService(Type serviceType)
        {
            // Only INodeDatabaseService is exposed; any other type, and any call before
            // PostAttach, yields null.
            if (serviceType == typeof(INodeDatabaseService))
            {
                return m_NodeServiceDatabase;
            }
            return null;
        }
    }
}
