/*
 * Lets a wizard page pick the connection for a PG connection through a selection dialog.
 * IconicButton1_Click hooks a click handler onto a suitable control. When the local target exists
 * and is offline, that handler opens a connection selection dialog seeded with the target and its
 * current local connection point. On OK with a different object selected, the object's connection
 * ID is written into the service through a command. After any dialog button, the page's bound
 * adapters are refreshed. NewIconicButton2_Click shows a PGConnectionView, and Dispose removes the
 * click handler.
 */
using System;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using System.Linq;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Evvaza.Communications.PGWizard.Controls;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
    public sealed class PGConnectorService : PGConnectorServiceBase
    {
        /// <summary>
        /// Kept so that Dispose can remove control_Click from the same control it was added to.
        /// </summary>
        Control m_MiniConnTableControl = null;
        
        #region Controls

        #region Member

        PGConnectionView m_ConnectionView;

        IViewFrame m_ViewFrame;

        #endregion

        #endregion

        #region Delegates

        #region Button-Click Events

        internal delegate void IconicButtonClick(Control control);

        #endregion

        #endregion

        #region constructor / destructor

        /// <summary>
        /// constructor
        /// </summary>
        public PGConnectorService() : base() { }

        public PGConnectorService(IWorkingContext workingContext, EditorSupportBase editorSupport)
            : base(workingContext, editorSupport) { }
    
        #endregion

        /// <summary>
        /// On Button1_Click.
        /// </summary>
        /// <param name="control">the control</param>
        public void IconicButton1_Click(Control control)
        {
            // A null control, or one whose AccessibleRole does not print as "Default", is ignored
            // and neither stored nor hooked.
            if (control == null || control.AccessibleRole.ToString() != "Default")
                return;

            m_MiniConnTableControl = control;

            control.Click += control_Click;
        }

        private void control_Click(object sender, EventArgs e)
        {
            ICoreObject localTargetCoreObject = Service.LocalTarget;
            // The dialog is only offered for an existing target that is not online; otherwise the
            // click does nothing.
            if (localTargetCoreObject == null || Service.IsTargetOnline(localTargetCoreObject))
            {
                return;
            }

            IConnInfo localconnInfo;

            Service.ConnInfoUtilites.GetConnInfo(out localconnInfo);

            // The current local connection point, or null when no connection info is returned, is
            // the second dialog argument after the target.
            ICoreObject localCoreObject = localconnInfo == null? null : localconnInfo.LocalConnPointCoreObject;
            
            var viewManager = WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager;
            IFrameGroup frameGroup = viewManager.CreateFrameGroup(null);

            // The frame is kept in a field because DialogFrameOnButtonPressed reads the selection
            // from its view.
            m_ViewFrame = (IViewFrame)((IFrameCreator)frameGroup).Show("Siemens.Welrator.HwConfiguration.Application.UserInterface.Dialogs.ConnectionSelectionDialog.ConnectionSelectionDialog", new object[] { localTargetCoreObject, localCoreObject });
            IDialogFrame dialogHost = (IDialogFrame)((IServiceProvider)m_ViewFrame).GetService(typeof(IDialogFrame));
            // The handler is attached only around Show and removed once Show returns, so handlers
            // from earlier clicks do not build up on the dialog host.
            dialogHost.ButtonPressed += DialogFrameOnButtonPressed;
            dialogHost.Show();
            dialogHost.ButtonPressed -= DialogFrameOnButtonPressed;
        }

        private void DialogFrameOnButtonPressed(object sender, DialogFrameButtonEventArgs dialogFrameButtonEventArgs)
        {
            try
            {
                // Buttons other than OK skip the selection, but the finally block still refreshes
                // the page.
                if (dialogFrameButtonEventArgs.DialogFrameButton.ButtonType != "OK")
                {
                    return;
                }
                // The dialog's view supplies the selection; with no primary selection, nothing is
                // changed.
                var provider = ((IServiceProvider)m_ViewFrame.View).GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider;
                if (provider.PrimarySelection == null)
                {
                    return;
                }
                IServiceProvider primarySelection = provider.PrimarySelection as IServiceProvider;
                ICoreObject newSelectedCoreObject = primarySelection.GetService(typeof(ICoreObject)) as ICoreObject;

                IConnInfo localconnInfo = null;

                Service.ConnInfoUtilites.GetConnInfo(out localconnInfo);

                ICoreObject localCoreObject = localconnInfo == null ? null : localconnInfo.LocalConnPointCoreObject;
                // The ID is written only when a new object was picked; choosing the current local
                // connection point again is a no-op.
                if (newSelectedCoreObject != null && newSelectedCoreObject != localCoreObject)
                {
                    // The update runs as an Action argument of a named command, so it is executed
                    // by the command processor and not called directly here.
                    RunGenericCommand("Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SelectConnectionViaDialog", (Action)(() =>
                    {
                        // The ID is narrowed to ushort before hex formatting; the default
                        // unchecked cast keeps only the low 16 bits, so 65537 becomes 1.
                        Service.SetParam_ID(WizardStringUtilities.NumberToIecplHexString((ushort)GetConnIdFromSelectedItem(newSelectedCoreObject)));
                    }));
                }

            }
            finally
            {
                RefreshPagePg();
            }
        }

        /// <summary>
        /// Loads the command processor by name. If it cannot be loaded, the action is dropped and
        /// nothing is set.
        /// </summary>
        private void RunGenericCommand(String commandId, Action action)
        {
            ICommandProcessor cmdProcessor = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            if (cmdProcessor == null)
            {
                return;
            }

            ICommand command = cmdProcessor.CreateCommand(commandId);
            command.Arguments.Add("Action", action);
            Siemens.Automation.CommonServices.CommandReturnCodes commandResult = cmdProcessor.Execute(command).CommandResult.ReturnCode;
        }

        /// <summary>
        /// Refreshes every local and partner adapter (names, images, interfaces, subnets,
        /// addresses, line image, connection name, ID and flags) so the page reflects a changed
        /// connection.
        /// </summary>
        private void RefreshPagePg()
        {
            Service.Adapter_EndPointNameLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_EndPointNamePartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_EndPointImageLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_EndPointImagePartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_InterfaceListLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_InterfaceListPartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetPartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetImageLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetImagePartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetNameLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnSubnetNamePartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnAddressLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnAddressPartner.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnLineImage.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnectionNameLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnectionIdLocal.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnectionActiveConnection.Refresh(PropertyChangedReason.Any, true, null);
            Service.Adapter_ConnectionOneWay.Refresh(PropertyChangedReason.Any, true, null);
        }

        /// <summary>
        /// Returns 0 for a null object. Otherwise it reads the "ConnIdVirtual" string attribute of
        /// the config object and parses it as a decimal, so "300" gives 300.
        /// </summary>
        private Int64 GetConnIdFromSelectedItem(ICoreObject coreObject)
        {
            Int64 connId = 0;
            if (coreObject == null)
            {
                return connId;
            }
            connId = Convert.ToInt64(((IConfigObject)Service.EvvazaBasicsFacade.GetConfigObject(coreObject)).AttributeAccess.GetAnyAttribute<string>("ConnIdVirtual", new AttributeAccessCode(), string.Empty));

            return connId;
        }

        /// <summary>
        /// On NewIconicButton2_Click.
        /// </summary>
        /// <param name="control">the control</param>
        public void NewIconicButton2_Click(Control control)
        {
            // Each click builds a new view with the working context and service and shows it
            // modally; it is not kept in a field.
            PGConnectionView view = new PGConnectionView(WorkingContext, WorkingContext, this.Service,null);
            view.ShowDialog();
        }

        #region IDisposable Members

        /// <summary>
        /// On disposing, the stored view is disposed and the click handler is removed from the
        /// remembered control before both fields are cleared.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_ConnectionView != null)
                    m_ConnectionView.Dispose();

                m_ConnectionView = null;

                if (m_MiniConnTableControl != null)
                    m_MiniConnTableControl.Click -= control_Click;

                m_MiniConnTableControl = null;
            }
            // The base class is disposed in both the disposing and the finalizer path.
            base.Dispose(disposing);
        }
        
        #endregion

    }
}
