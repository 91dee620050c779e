// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace OpcUa.Ui.Common.UserInterface.Online.Dialog.OnlineDialog
{
    /// <summary>
    /// The online-access dialog of a client: the server address (the client's, which the user may change), the
    /// endpoints the payload's discover command finds there, the endpoint chosen (the first unless the user picks
    /// another). OK connects through the payload's connect command; the dialog closes with OK when it connected.
    /// </summary>
    public class OnlineAccessDialogView : AbstractViewDlc<UserControl>
    {
        private IOnlineAccessDialogPayload m_Payload;

        private TextBox m_ServerAddress;

        private ListBox m_Endpoints;

        private List<IEndpointDescription> m_Found = new List<IEndpointDescription>();

        /// <summary>The payload, given alone or as the first of several objects.</summary>
        public override void SetPayload(object payload)
        {
            m_Payload = payload as IOnlineAccessDialogPayload ?? (payload as IEnumerable)?.OfType<IOnlineAccessDialogPayload>().FirstOrDefault();
        }

        protected override UserControl CreateViewControl()
        {
            m_ServerAddress = new TextBox { Name = "ServerAddress", Dock = DockStyle.Top, Text = m_Payload?.OnlineAccessData?.ServerAddress ?? string.Empty };
            var search = new Button { Name = "Search", Text = "Search", Dock = DockStyle.Top };
            search.Click += (sender, e) => Discover();
            m_Endpoints = new ListBox { Name = "Endpoints", Dock = DockStyle.Fill, IntegralHeight = false };
            var control = new UserControl();
            control.Controls.Add(m_Endpoints);
            control.Controls.Add(search);
            control.Controls.Add(m_ServerAddress);
            return control;
        }

        protected override void OnViewFrameChanged(IViewFrame currentViewFrame, IViewFrame previousViewFrame)
        {
            if (previousViewFrame is IDialogFrame previous)
            {
                previous.ButtonPressed -= OnButtonPressed;
            }
            if (currentViewFrame is IDialogFrame current)
            {
                current.ButtonPressed += OnButtonPressed;
            }
        }

        /// <summary>The endpoints found at the server address, as the discover command returns them.</summary>
        public IReadOnlyList<IEndpointDescription> Endpoints => m_Found;

        /// <summary>The failure the last command reported (a status code or an exception), null after success.</summary>
        public object Failure { get; private set; }

        private void Discover()
        {
            IOnlineAccessData data = m_Payload?.OnlineAccessData;
            if (data == null)
            {
                return;
            }
            data.ServerAddress = m_ServerAddress.Text;
            CommandResult result = Run(m_Payload.DiscoverCommand as ICommand, data);
            m_Found = ((result?.ReturnValue as object[])?.FirstOrDefault() as IEnumerable)?.OfType<IEndpointDescription>().ToList() ?? new List<IEndpointDescription>();
            Failure = m_Found.Count == 0 ? result?.ReturnValue : null;
            m_Endpoints.Items.Clear();
            foreach (IEndpointDescription endpoint in m_Found)
            {
                m_Endpoints.Items.Add(endpoint.EndpointUrl + " " + endpoint.SecurityMode + " " + endpoint.SecurityPolicyUri);
            }
            if (m_Found.Count > 0)
            {
                m_Endpoints.SelectedIndex = 0;
            }
        }

        private void OnButtonPressed(object sender, DialogFrameButtonEventArgs e)
        {
            var dialog = (IDialogFrame)sender;
            if (e.DialogFrameButton?.ButtonType as string != "OK")
            {
                dialog.DialogResult = DialogResult.Cancel;
                return;
            }
            if (m_Found.Count == 0 || m_ServerAddress.Text != m_Payload?.OnlineAccessData?.ServerAddress)
            {
                Discover();
            }
            if (m_Endpoints.SelectedIndex < 0)
            {
                // nothing to connect to: the dialog stays open
                return;
            }
            IOnlineAccessData data = m_Payload.OnlineAccessData;
            data.EndpointDescription = m_Found[m_Endpoints.SelectedIndex];
            string coreObjectId = (m_Payload.AssociatedCoreObject as Siemens.Automation.ObjectFrame.ICoreObject)?.Id.ToString();
            CommandResult result = Run(m_Payload.ConnectCommand as ICommand, data, coreObjectId);
            Failure = result == null || result.ReturnCode == CommandReturnCodes.Ok || result.ReturnCode == CommandReturnCodes.SUCCESS ? null : result.ReturnValue ?? result.ReturnCode;
            if (Failure == null)
            {
                dialog.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>Runs a command of the payload on the objects through the command processor; null where there is none.</summary>
        private CommandResult Run(ICommand command, params object[] commandObjects)
        {
            var processor = WorkingContext?.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (command == null || processor == null)
            {
                return null;
            }
            command.CommandObjects = new ArrayList(commandObjects);
            processor.Execute(command);
            return command.CommandResult;
        }
    }
}
