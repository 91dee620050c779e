using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.GeneralTab.Controller
{
    /// <summary>
    /// View domain logic of the 'General' PropertyPage tab: it keeps the current selection and
    /// hands out the property container of the selected object.
    /// </summary>
    internal class GeneralTabViewControllerDlc : DlcBase, IViewDomainLogic, IViewDataProvider, IServiceProvider
    {
        private ISelectionProvider m_SelectionProvider;

        private IView m_View;

        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.GeneralTab.Controller.GeneralTabViewControllerDlc";

        /// <summary>
        /// Called by the view for every new selection, before the pages read the container.
        /// </summary>
        public void SetSelectionProvider(ISelectionProvider selectionProvider)
        {
            m_SelectionProvider = selectionProvider;
        }

        void IViewDomainLogic.SetView(IView view)
        {
            m_View = view;
        }

        /// <summary>
        /// A selection provider handed over as payload becomes the current selection.
        /// </summary>
        void IViewDomainLogic.SetPayload(object payload)
        {
            if (payload is ISelectionProvider selectionProvider)
            {
                m_SelectionProvider = selectionProvider;
            }
        }

        /// <summary>
        /// The container of the primary selection; null when nothing is selected or the selected
        /// object offers none.
        /// </summary>
        IPropertyContainer IViewDataProvider.GetPropertyAdapters()
        {
            return (m_SelectionProvider?.PrimarySelection as IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IWorkingContext))
            {
                return WorkingContext;
            }
            if (serviceType == typeof(ISelectionProvider))
            {
                return m_SelectionProvider;
            }
            if (serviceType == typeof(IView))
            {
                return m_View;
            }
            return null;
        }
    }
}
