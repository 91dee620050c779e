/*
 * Builds the editor's top toolbar: a label, a combo box that picks whether server data comes from
 * a live connection or from an imported interface, and connect, disconnect and online-access
 * buttons. The panel also records whether the editor is online. The constructor first builds the
 * online-access payload from a core object found through a service loaded by the DLC manager, then
 * lays out the toolbar with all three buttons disabled. Combo selections become named commands run
 * through a command processor, while SetOnlineStatus and Undo set button states and the combo
 * colour directly. The panel also acts as a service provider for the button controls it creates,
 * handing out itself, its view, the payload, or services forwarded from the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Online.DataBinding.OnlineDialog;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.Controls;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;
using Label = Siemens.Automation.UI.Controls.Label;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    /// <summary>
    /// Index constants for the two data-source combo entries; they must match the order in which
    /// CreateDataSourceComboBox adds its items (Online first, Imported second).
    /// </summary>
    internal class SourceOfServerData
    {
        public static int Online = 0;
        public static int ImportedInterface = 1;
    }

	internal class ButtonPanel : IButtonPanel, IServiceProvider, IOnlineAccessPayloadProvider
	{
        /// <summary>
        /// Index the selection handler last acted on, so a change event that reselects the same
        /// entry is ignored.
        /// </summary>
        private int m_CurrentSelectedSourceServerData;
        /// <summary>
        /// Set through UpdateUri; while true, switching to Online does not fire the grid-clearing
        /// command. SetOnlineStatus and Undo reset it to false.
        /// </summary>
        private bool m_GoingOnline;

        private const string s_LayoutName = "ButtonPanelLayout";
		private const string s_AccessibleName = "ServiceInterfaceToolBar";
		private const string s_ComboBoxAccessibleName = "control_DataSourceComboBox";
		
		private readonly IWorkingContext m_WorkingContext;
		private readonly IDlcManager m_DlcManager;
		private readonly IView m_View;
	    private readonly IToolTips m_ToolTips;

        private ConnectButtonControl m_ConnectButtonControl;
		private DisconnectButtonControl m_DisconnectButtonControl;
		private OnlineAccessButtonControl m_OnlineAccessButtonControl;
		private Automation.UI.Controls.Panel m_MainPanel;
		private ComboBox m_DataSourceComboBox;
        private Label m_DataSourceLabel;

		public string CoreObjectId { get; }

        public string SessionIdentifier => GetCoreObject().GetName();
        public IOnlineAccessDialogPayload OnlineAccessDialogPayload { get; set; }

        /// <summary>
        /// Copies the current core object name into the payload's access data; does nothing if the
        /// payload or its access data is null.
        /// </summary>
        public void SetSessionIdentifier()
        {
            OnlineAccessDialogPayload?.OnlineAccessData?.SetSessionName(SessionIdentifier);
        }

        public bool IsOnline { get; private set; }

        /// <summary>
        /// Order matters: m_DlcManager must be set before InitOnlineAccessDialogPayload, which
        /// loads a service through it, and the payload must exist before Initialize, whose final
        /// UpdateUri call reads the payload's server address.
        /// </summary>
        public ButtonPanel(IWorkingContext workingContext, IView view, string coreObjectId)
        {
            m_View = view;
	        m_WorkingContext = workingContext;
            m_DlcManager = m_WorkingContext?.DlcManager;

	        m_ToolTips = new ToolTips();
			CoreObjectId = coreObjectId;
			OnlineAccessDialogPayload = InitOnlineAccessDialogPayload();
			Initialize();
		}

        string IButtonPanel.ServerAddress => GetServerAddress();

        /// <summary>
        /// Resolves T through GetService below, so any type that GetService does not handle yields
        /// null.
        /// </summary>
        T IButtonPanel.GetService<T>()
        {
	        return GetService(typeof(T)) as T;
        }

        bool IButtonPanel.Visible
        {
            get => m_MainPanel.Visible;
            set => m_MainPanel.Visible = value;
        }

        bool IButtonPanel.Enabled
        {
            get => m_MainPanel.Enabled;
            set => m_MainPanel.Enabled = value;
        }

        /// <summary>
        /// Returns the panel built in the constructor, so repeated calls hand back the same
        /// instance.
        /// </summary>
        Automation.UI.Controls.Panel IButtonPanel.Create()
        {
            return m_MainPanel;
        }

        void IButtonPanel.Undo()
        {
	        Undo();
        }

        void IButtonPanel.SetOnlineStatus(bool isOnline)
        {
            SetOnlineStatus(isOnline);
        }

        /// <summary>
        /// Replaces the Online combo entry with text that carries the payload's current server
        /// address, using an empty string when the address is null.
        /// </summary>
        void IButtonPanel.UpdateUri(bool goingOnline)
        {
            m_GoingOnline = goingOnline;

            var multiLanguageString = new Siemens.Automation.Basics.MultiLanguageString("comboOption_Online", typeof(ClientEditor), OnlineAccessDialogPayload.OnlineAccessData.ServerAddress ?? string.Empty);
            m_DataSourceComboBox.Items[SourceOfServerData.Online] = multiLanguageString;
        }

        /// <summary>
        /// Answers requests from the button controls, which are given this panel as their provider.
        /// Panel-owned types are returned directly; command target, selection provider, importer
        /// and domain logic are forwarded to the view, and the navigation service is fetched
        /// through the view's domain logic. Any other type, or a null view, gives null.
        /// </summary>
        public object GetService(Type serviceType)
        {
	        if (serviceType == typeof(IButtonPanel))
	        {
		        return this;
	        }

	        if (serviceType == typeof(IView))
	        {
		        return m_View;
	        }

	        if (serviceType == typeof(IOnlineAccessPayloadProvider))
	        {
		        return this;
	        }

	        if (serviceType == typeof(IOnlineAccessDialogPayload))
	        {
		        return OnlineAccessDialogPayload;
	        }

            if (serviceType == typeof(ICommandTarget))
            {
                return m_View?.GetService<ICommandTarget>();
            }

            if (serviceType == typeof(ISelectionProvider))
            {
                return m_View?.GetService<ISelectionProvider>();
            }

            if (serviceType == typeof(IDescriptionImporter))
            {
                return m_View?.GetService<IDescriptionImporter>();
            }

            if (serviceType == typeof(IClientInterfaceEditorDomainLogic))
            {
                return m_View?.GetService<IClientInterfaceEditorDomainLogic>();
            }

            if (serviceType == typeof(IObjectFrameNavigationService))
            {
                return m_View?.GetService<IClientInterfaceEditorDomainLogic>()?.GetService<IObjectFrameNavigationService>();
            }

		    return null;
        }

		/// <summary>
		/// The label and combo must exist before the toolbar builder wraps them. The button fields
		/// are only assigned inside CreatToolBarForButtonToolbar, so the disabling lines must come
		/// after it. The UpdateUri call comes last so the Online entry shows the address.
		/// </summary>
		private void Initialize()
		{
			var mainPanel = CreateMainPanel();
			m_DataSourceLabel = CreateLabel();
            m_DataSourceComboBox = CreateDataSourceComboBox();

			var toolBar = CreatToolBarForButtonToolbar();
			mainPanel.Controls.Add(toolBar);

			m_ConnectButtonControl.Enabled = false;
			m_DisconnectButtonControl.Enabled = false;
			m_OnlineAccessButtonControl.Enabled = false;

			m_MainPanel = mainPanel;

            ((IButtonPanel)this).UpdateUri(false);
        }

        /// <summary>
        /// Loads the command processor through the DLC manager on each call, creates the named
        /// command, attaches the given objects as its CommandObjects and executes it. An empty
        /// command name, or a load that does not yield an ICommandProcessor, returns without doing
        /// anything.
        /// </summary>
        private void FireCommand(IList commandObjects, string command)
		{
			if (string.IsNullOrEmpty(command))
			{
				return;
			}

			var commandProcessor = (m_DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor);
			if (commandProcessor == null)
			{
				return;
			}

			ICommand c = commandProcessor.CreateCommand(command);
			c.CommandObjects = commandObjects;
			commandProcessor.Execute(c);
		}

		private static Automation.UI.Controls.Panel CreateMainPanel()
		{
			return new Automation.UI.Controls.Panel
			{
				Dock = DockStyle.Top,
				Height = 27,
				AccessibleName = s_AccessibleName
			};
		}

		private Label CreateLabel()
		{
			var control = new Label()
			{
				Dock = DockStyle.Left,
				TextAlign = ContentAlignment.MiddleLeft,
				MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("label_ServerDataSource", typeof(ClientEditor))
			};

			// Sizes the label to its measured localized text, truncating the fraction; a measured
			// width of 87.6 gives 87.
			var size = control.CreateGraphics().MeasureString(control.MultiLanguageText.ToString(), control.Font);
			control.Width = (int) size.Width;

			// Re-measures the label whenever its text changes, through OnLabelTextChanged.
			control.TextChanged += OnLabelTextChanged;

			return control;
		}

		private void OnLabelTextChanged(object sender, EventArgs eventArgs)
		{
			var control = sender as Label;
			if (control == null)
			{
				return;
			}

			var size = control.CreateGraphics().MeasureString(control.MultiLanguageText.ToString(), control.Font);
			control.Width = (int) size.Width;

			control.Refresh();

			// Also re-fits the online-access button's width to its own text.
			UpdateOnlineAccessButtonText(m_OnlineAccessButtonControl.Button);
		}
		
		private ComboBox CreateDataSourceComboBox()
		{
            var control = new ComboBox()
			{
                Dock = DockStyle.Fill,
                Anchor = AnchorStyles.Left,
                DropDownStyle = ComboBoxStyle.DropDownList,
                BackColor = GetComboBoxBackgroundColor(),
				AccessibleName = s_ComboBoxAccessibleName,
				Height = 18,
                Width = 220
			};
            
            // The order of these entries defines the SourceOfServerData indices. The Online entry
            // starts with an empty address argument until UpdateUri fills it in.
            object[] range =
            {
                new Siemens.Automation.Basics.MultiLanguageString("comboOption_Online",typeof(ClientEditor), string.Empty),
                new Siemens.Automation.Basics.MultiLanguageString("comboOption_Imported", typeof(ClientEditor)),
            };

			control.Items.AddRange(range);
            // Starts on Imported before the handlers are attached, so no command runs during
            // construction. The index is recorded so the first real change is compared against it.
            control.SelectedIndex = SourceOfServerData.ImportedInterface;
            m_CurrentSelectedSourceServerData = control.SelectedIndex;

            control.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            control.BackColorChanged += ComboBox_RepaintBackColor;

		    AddToolTip(control);

            return control;
		}

        /// <summary>
        /// White when offline and a tinted colour when online; IsOnline is false at construction,
        /// so the combo starts white.
        /// </summary>
        private Color GetComboBoxBackgroundColor()
        {
			if (!IsOnline)
            {
                return Color.White;
            }
            else
            {
                return Color.FromArgb(233, 218, 195);
            }
		}

        /// <summary>
        /// Handles user-driven selection changes and ignores an index of -1 or a reselection of the
        /// current entry. Choosing Online enables connect and online access, leaves disconnect off,
        /// and clears the server grid unless going online. Choosing Imported first fires the
        /// disconnection command with the panel and server address when online, then loads the
        /// existing description and disables all three buttons.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }

            var selectedIndex = comboBox.SelectedIndex;

            if (selectedIndex < 0 || selectedIndex == m_CurrentSelectedSourceServerData)
            {
                return;
            }

            m_CurrentSelectedSourceServerData = selectedIndex;
            if (selectedIndex == SourceOfServerData.Online)
            {
                m_ConnectButtonControl.Enabled = true;
                m_DisconnectButtonControl.Enabled = false;
                m_OnlineAccessButtonControl.Enabled = true;
   
                // After UpdateUri(true) a connection is under way, so the grid is not cleared.
                if (!m_GoingOnline)
                {
                    var data = new List<object>{ this };

                    FireCommand(data, "OpcUaClientEditor.ClearServerInterfaceGrid");
                }
            }
            else
            if (selectedIndex == SourceOfServerData.ImportedInterface)
            {
                if(IsOnline)
                {
                    var data = new List<object> { this, OnlineAccessDialogPayload.OnlineAccessData.ServerAddress };
                    FireCommand(data, "OpcUaClientEditor.DisconnectionClicked");
                }
			    FireCommand(new List<object> { this }, "OpcUaClientEditor.LoadExistingOpcUaDescription");
				m_ConnectButtonControl.Enabled = false;
				m_DisconnectButtonControl.Enabled = false;
                m_OnlineAccessButtonControl.Enabled = false;
            }
        }

        /// <summary>
        /// Whenever BackColor changes, the handler sets the colour derived from the online state
        /// again, so that state alone decides the combo's colour.
        /// </summary>
        private void ComboBox_RepaintBackColor(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }
            comboBox.BackColor = GetComboBoxBackgroundColor();
            comboBox.Refresh();
        }

        /// <summary>
        /// Width is the measured text width plus 12 pixels; a measured width of 80.4 gives 92.
        /// </summary>
        private void UpdateOnlineAccessButtonText(Automation.UI.Controls.Button button)
        {
            if (button == null)
            {
                return;
            }

            var size = button.CreateGraphics().MeasureString(button.MultiLanguageText.ToString(), button.Font);
            button.Width = (int)size.Width + 12;

            button.Refresh();
        }

		/// <summary>
		/// Online leaves only disconnect enabled; offline enables connect and online access. The
		/// flag and combo colour are then updated, and the going-online flag is cleared.
		/// </summary>
		private void SetOnlineStatus(bool isOnline)
		{
			if (isOnline)
            {
                m_ConnectButtonControl.Enabled = false;
                m_DisconnectButtonControl.Enabled = true;
                m_OnlineAccessButtonControl.Enabled = false;
            }
            else
            {
                m_ConnectButtonControl.Enabled = true;
                m_DisconnectButtonControl.Enabled = false;
                m_OnlineAccessButtonControl.Enabled = true;
            }

            IsOnline = isOnline;
            m_DataSourceComboBox.BackColor = GetComboBoxBackgroundColor();

            m_GoingOnline = false;
        }

        /// <summary>
        /// Returns the panel to its constructed state. If online, it goes offline through a
        /// PlcConnector, then selects Imported without running the selection handler, disables
        /// every button and restores the offline colour.
        /// </summary>
        private void Undo()
        {
            var plcConnector = new PlcConnector(m_View, CoreObjectId, OnlineAccessDialogPayload);
            if (IsOnline)
            {
                plcConnector.GoOffline();
                IsOnline = false;
            }

            // Uses the handler-detaching setter, so Undo fires neither the disconnection command
            // nor the load-description command.
            SetDataSourceComboboxIndex(SourceOfServerData.ImportedInterface);

            m_GoingOnline = false;
            m_ConnectButtonControl.Enabled = false;
            m_DisconnectButtonControl.Enabled = false;
            m_OnlineAccessButtonControl.Enabled = false;
            m_DataSourceComboBox.BackColor = GetComboBoxBackgroundColor();
        }

        /// <summary>
        /// Detaches both handlers while the selection changes, so no command or repaint runs. It
        /// records the resulting index so the next user change is compared against it.
        /// </summary>
        private void SetDataSourceComboboxIndex(int sourceOfServerData)
        {
            m_DataSourceComboBox.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
            m_DataSourceComboBox.BackColorChanged -= ComboBox_RepaintBackColor;

            m_DataSourceComboBox.SelectedIndex = sourceOfServerData;
            m_CurrentSelectedSourceServerData = m_DataSourceComboBox.SelectedIndex;

            m_DataSourceComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            m_DataSourceComboBox.BackColorChanged += ComboBox_RepaintBackColor;
        }

        private string GetServerAddress()
        {
            return OnlineAccessDialogPayload?.OnlineAccessData?.ServerAddress;
        }

        /// <summary>
        /// Toolbar order is label, combo, connect, disconnect, separator, online access; each
        /// control is wrapped as a bar item. The buttons receive this panel as their provider and
        /// resolve IButtonPanel back to it.
        /// </summary>
        private ToolBarControl CreatToolBarForButtonToolbar()
		{
			var control = new ToolBarControl()
			{
				AutoSize = true,
				Dock = DockStyle.Fill
			};

			var bar = new SimpleRenderableObjectBuilder().CreateToolBar(null);

			// DataSource Label
			var labelSpeciallyButtonItem = bar.BarItemBuilder.CreateControlWrapper(m_DataSourceLabel);
			bar.Add(labelSpeciallyButtonItem);

			// DataSource ComboBox
			var labelComboSpeciallyButtonItem = bar.BarItemBuilder.CreateControlWrapper(m_DataSourceComboBox);
			bar.Add(labelComboSpeciallyButtonItem);

            // Add connect Button
			m_ConnectButtonControl = new ConnectButtonControl(this, m_DlcManager);
			
			var connectButtonItem = bar.BarItemBuilder.CreateControlWrapper(m_ConnectButtonControl);
            bar.Add(connectButtonItem);
						
            // Add disconnect Button
			m_DisconnectButtonControl = new DisconnectButtonControl(this, m_DlcManager);
			
			var disconnectButtonItem = bar.BarItemBuilder.CreateControlWrapper(m_DisconnectButtonControl);
            bar.Add(disconnectButtonItem);
			
            // Add Separator
            var seperatorButtonItem = bar.BarItemBuilder.CreateControlWrapper(new SeparatorControl(this, m_DlcManager));
            bar.Add(seperatorButtonItem);

			// Add onlineAccess Button
			m_OnlineAccessButtonControl = new OnlineAccessButtonControl(this, m_DlcManager);

			var accessButtonItem = bar.BarItemBuilder.CreateControlWrapper(m_OnlineAccessButtonControl);
			bar.Add(accessButtonItem);

			control.Bar = bar;

			return control;
		}

		/// <summary>
		/// The payload is built from the working context and the looked-up core object, then
		/// initialized before it is returned.
		/// </summary>
		private IOnlineAccessDialogPayload InitOnlineAccessDialogPayload()
		{
			var payload = new OnlineAccessDialogPayload(m_WorkingContext, GetCoreObject());
			payload.Initialize();
			return payload;
		}

		/// <summary>
		/// Loads the service DLC, takes its IOpcUaService, gets the navigation service from the
		/// service factory, and looks up the core object by CoreObjectId. The null-conditional
		/// steps give null when the DLC, service or navigation service is missing.
		/// </summary>
		private ICoreObject GetCoreObject() =>
				((m_DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)
				?.GetService(typeof(IOpcUaService)) as IOpcUaService)
				?.ServiceFactory
				.GetService<IObjectFrameNavigationService>()
				?.LookupCoreObject(CoreObjectId);

		/// <summary>
		/// Uses the single ToolTips instance created in the constructor.
		/// </summary>
		private void AddToolTip(Control control) => m_ToolTips.AddToolTip(control);
	}
}
