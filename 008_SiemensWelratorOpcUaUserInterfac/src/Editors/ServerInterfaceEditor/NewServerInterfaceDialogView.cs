using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor
{
    #region NewServerInterfaceDialogView

    /// <summary>
    /// NewServerInterfaceDialogView
    /// </summary>

    [System.CLSCompliant(false)]
    public class NewServerInterfaceDialogView : AbstractViewDlc<Control>
    {
        #region Private Fields

        /// <summary>
        /// Control which is displayed in the dialog window.
        /// </summary>
        private NewServerInterfaceControl m_NewServerInterfaceDialog;

        /// <summary>
        /// Payload which stores all relevant information for this class.
        /// </summary>
        private INewServerInterfaceDialogPayload m_Payload;

        /// <summary>
        /// Command mediator.
        /// </summary>
        private ControlCommandMediator m_CommandMediator;

        /// <summary>
        /// Selection provider.
        /// </summary>
        private ILocalSelectionProvider m_LocalSelectionProvider;

        #endregion

        #region Protected Overrides
        /// <summary>
        /// Creates the control to be rendered as a tab page
        /// </summary>
        protected override Control CreateViewControl()
        {
            // The control is created once and reused, so later payload changes do not reach an
            // already built control.
            return (m_NewServerInterfaceDialog ??
                    (m_NewServerInterfaceDialog=new NewServerInterfaceControl(this,m_Payload)));
        }

        /// <summary>
        /// Set the information to which the view should be set.
        /// </summary>
        /// <param name="payload">Payload.</param>
        public override void SetPayload(object payload)
        {
            // Only an object array is read, and only its first element is used as the payload; a
            // different type or an empty array leaves the earlier payload untouched.
            if (payload is object[] list)
            {
                if (list.Length > 0)
                {
                    m_Payload = list[0] as INewServerInterfaceDialogPayload;
                }
            }
            // The base view still receives the full payload in every case.
            base.SetPayload(payload);
        }

        /// <summary>
        /// Gets the underlying control of this view.
        /// </summary>
        /// <returns>The UI control.</returns>
        public NewServerInterfaceControl GetControl()
        {
            // Calling this creates the control if it does not exist yet, using whatever payload is
            // set at that moment.
            return CreateViewControl() as NewServerInterfaceControl;
        }

        /// <summary>
        /// Returns true when the view can close. E.g. if there are no unsaved changes in the view. The decision depends on the current state of the view. For best performance no asynchronous operations should be performed.
        /// </summary>
        /// <returns>True, when the view can be closed.</returns>
        public override bool CanClose()
        {
            // Throws if the control was never created, because the field is only assigned in
            // CreateViewControl.
            return m_NewServerInterfaceDialog.CanClose();
        }

        /// <summary>
        /// GetService
        /// </summary>
        /// <param name="serviceType">Type of service</param>
        /// <returns>The requested service as an object or null</returns>
        protected override object GetService(System.Type serviceType)
        {
            if (serviceType == typeof(ILocalSelectionProvider))
            {
                // The selection provider holds a single placeholder object and is created once per
                // view.
                return m_LocalSelectionProvider ??
                       (m_LocalSelectionProvider = new LocalSelectionProvider {new object()});
            }

            if (serviceType == typeof(ICommandTarget))
            {
                // The mediator is bound to the control that exists on first request; asking before
                // the control is created passes null and fails on the cast to the parent control.
                return (m_CommandMediator ??
                        (m_CommandMediator = new ControlCommandMediator(m_NewServerInterfaceDialog,
                             ((IParentControl)m_NewServerInterfaceDialog).WorkingContext, null)));
            }

            return base.GetService(serviceType);
        }
        #endregion
    }
    #endregion
}
