/*
 * Hosts the 20×20 connect icon button in the toolbar; a click asks ButtonPanelLogic, built around
 * the IButtonPanel the provider returns, to go online. The disabled icon comes from the base
 * class's GetInactiveIcon. The control is sized one pixel larger than its button in each
 * direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
	internal class ConnectButtonControl : CommonButtonControl
	{
		private const string s_ConnectButton = "ConnectButton";
		private const string s_ConnectButtonAccessibleName = "control_ConnectionButton";
		private const string s_ConnectButtonControl = "control_ConnectButton";
		
		private readonly IButtonPanelLogic m_ButtonPanelLogic;
		private IContainer components;
		private Siemens.Automation.UI.Controls.Button m_ConnectButton;

		public ConnectButtonControl(IServiceProvider serviceProvider, IDlcManager dlcManager)
			: base(dlcManager, serviceProvider)
		{
			// ButtonPanel passes itself as the provider, so the logic acts on the panel that owns
			// this button.
			m_ButtonPanelLogic = new ButtonPanelLogic(BasicsExtensions.GetService<IButtonPanel>(serviceProvider));
			
			InitializeComponent();
		}

		
		private void ConnectButton_Click(object sender, EventArgs e)
		{
			m_ButtonPanelLogic.ConnectOnline();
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
			m_ConnectButton = new Automation.UI.Controls.Button();
			SuspendLayout();
			// ConnectButtonControl_ConnectButton
			m_ConnectButton.Name = s_ConnectButton;
			m_ConnectButton.ShowIcon = ShowIcon.Icon;
			m_ConnectButton.AccessibleName = s_ConnectButtonAccessibleName;
			m_ConnectButton.IconNormal = ClientEditor.ICO_HMI_OPC_UA_Connected.ToBitmap();
			m_ConnectButton.IconDisabled = GetInactiveIcon(ClientEditor.ICO_HMI_OPC_UA_Connected);
			m_ConnectButton.Height = 20;
			m_ConnectButton.Width = 20;
			m_ConnectButton.Location = new Point(0, 0);
			m_ConnectButton.Name = s_ConnectButton;
			m_ConnectButton.Size = new Size(20, 20);
			m_ConnectButton.TabIndex = 0;
			m_ConnectButton.UseVisualStyleBackColor = true;
			m_ConnectButton.Click += ConnectButton_Click;
			AddToolTip(m_ConnectButton);


			// ConnectButtonControl
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_ConnectButton);
			Name = s_ConnectButtonControl;
			Size = new Size(m_ConnectButton.Width + 1, m_ConnectButton.Height + 1);
			ResumeLayout(false);
		}
	}
}
