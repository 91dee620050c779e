using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.Controller
{
    /// <summary>
    /// View domain logic of the inspector pages of a client configuration or a client instruction:
    /// it keeps the configuration object id or the instruction's data handler the view set last and
    /// hands out the property container of the pages.
    /// </summary>
    internal class OpcUaClientViewControllerDlc : DlcBase, IViewDomainLogic, IOpcUaPvcPropertyPageSupportController, IServiceProvider
    {
        private IPropertyPageSupportDataHandler m_PropertyPageSupportDataHandler;

        private string m_ConfigurationCoreObjectId;

        private IView m_View;

        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.Controller.OpcUaClientViewControllerDlc";

        void IViewDomainLogic.SetView(IView view)
        {
            m_View = view;
        }

        void IViewDomainLogic.SetPayload(object payload)
        {
        }

        /// <summary>
        /// An instruction is selected: its pages read through the handler, no configuration is set.
        /// </summary>
        public void SetPropertyPageSupportDataHandler(IPropertyPageSupportDataHandler propertyPageSupportDataHandler)
        {
            m_PropertyPageSupportDataHandler = propertyPageSupportDataHandler;
            m_ConfigurationCoreObjectId = null;
        }

        /// <summary>
        /// A client configuration is selected: its pages read its connection properties.
        /// </summary>
        public void SetConfigurationCoreObjectId(string configurationCoreObjectId)
        {
            m_ConfigurationCoreObjectId = configurationCoreObjectId;
            m_PropertyPageSupportDataHandler = null;
        }

        /// <summary>
        /// A new container on every call: the client properties of the configuration set last, their
        /// edits running as commands; null when no configuration is set (an instruction's pages
        /// get no container from here).
        /// </summary>
        public IPropertyContainer GetPropertyContainer()
        {
            var opcUaService = (WorkingContext?.DlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            if (!string.IsNullOrEmpty(m_ConfigurationCoreObjectId))
            {
                var dataHandler = opcUaService?.GetDataHandler(m_ConfigurationCoreObjectId) as IClientConfigurationDataHandler;
                return dataHandler?.GetClientPropertiesPropertyContainer(opcUaService.ServiceFactory.GetService<ICommandHelper>());
            }
            return null;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IWorkingContext))
            {
                return WorkingContext;
            }
            if (serviceType == typeof(IView))
            {
                return m_View;
            }
            return null;
        }
    }
}
