/*
 * Hosts the 20×20 disconnect icon button in the toolbar; a click asks ButtonPanelLogic, built
 * around the panel taken from the service provider, to take the editor offline. The disabled icon
 * comes from the base class's GetInactiveIcon. The control is one pixel larger than its button in
 * each direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
	internal class DisconnectButtonControl : CommonButtonControl
	{
		private const string s_DisconnectButton = "DisconnectButton";
		private const string s_DisconnectButtonAccessibleName = "control_DisconnectionButton";
		private const string s_DisconnectButtonControl = "control_DisconnectButton";
		private const string s_DisconnectClicked = "OpcUaClientEditor.DisconnectionClicked";
		private readonly IButtonPanelLogic m_ButtonPanelLogic;
		private IContainer components;
		private Siemens.Automation.UI.Controls.Button m_DisonnectButton;

		public DisconnectButtonControl(IServiceProvider serviceProvider, IDlcManager dlcManager)
			: base(dlcManager, serviceProvider)
		{

			// Fetched with a plain GetService cast, so a provider without IButtonPanel passes null
			// to ButtonPanelLogic.
			var buttonpanel = serviceProvider.GetService(typeof(IButtonPanel)) as IButtonPanel;
			m_ButtonPanelLogic = new ButtonPanelLogic(buttonpanel);

			InitializeComponent();
		}

		
		private void DisconnectButton_Click(object sender, EventArgs e)
		{
			m_ButtonPanelLogic?.DisconnectOnline();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_DisonnectButton = new Automation.UI.Controls.Button();
			SuspendLayout();
			// DisConnectButtonControl_DisconnectButton
			m_DisonnectButton.Name = s_DisconnectButton;
			m_DisonnectButton.ShowIcon = ShowIcon.Icon;
			m_DisonnectButton.AccessibleName = s_DisconnectButtonAccessibleName;
			m_DisonnectButton.IconNormal = ClientEditor.ICO_HMI_OPC_UA_Disconnected.ToBitmap();
			m_DisonnectButton.IconDisabled = GetInactiveIcon(ClientEditor.ICO_HMI_OPC_UA_Disconnected);
			m_DisonnectButton.Height = 20;
			m_DisonnectButton.Width = 20;
			m_DisonnectButton.Location = new Point(0, 0);
			m_DisonnectButton.Name = s_DisconnectButton;
			m_DisonnectButton.Size = new Size(20, 20);
			m_DisonnectButton.TabIndex = 0;
			m_DisonnectButton.UseVisualStyleBackColor = true;
			m_DisonnectButton.Click += DisconnectButton_Click;
			AddToolTip(m_DisonnectButton);

			
			// DisconnectButtonControl
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_DisonnectButton);
			Name = s_DisconnectButtonControl;
			Size = new Size(m_DisonnectButton.Width + 1, m_DisonnectButton.Height + 1);
			ResumeLayout(false);
		}
	}
}
