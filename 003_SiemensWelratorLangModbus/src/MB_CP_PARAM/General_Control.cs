/*
 * Builds the General view's panel, a scrollable 600 by 300 control holding two checkboxes placed
 * in code. Each checkbox's Tag pairs a parameter name with "Configuration" after a question mark.
 */
using Siemens.Automation.UI.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{

	internal class General_Control : Siemens.Automation.UI.Controls.UserControl
	{
		private System.ComponentModel.IContainer components = null;

		public General_Control():base()
		{

			// Layout is suspended while the control's properties and child controls are set, then
			// resumed without forcing an immediate layout pass.
			SuspendLayout();

			AutoScaleMode = AutoScaleMode.None;
			AutoScroll = true;

			Name = "General_Control";
			Size = new System.Drawing.Size(600, 300);

			Siemens.Automation.UI.Controls.CheckBox checkBoxClient = new Siemens.Automation.UI.Controls.CheckBox();
			checkBoxClient.Location = new Point(20, 6);
			checkBoxClient.Size = new System.Drawing.Size(150, 18);
			checkBoxClient.Name = "Server/Client";
			checkBoxClient.Tag = "server_client?Configuration";
			this.Controls.Add(checkBoxClient);

			Siemens.Automation.UI.Controls.CheckBox checkBoxWrite = new Siemens.Automation.UI.Controls.CheckBox();
			checkBoxWrite.Location = new Point(20, 32);
			checkBoxWrite.Size = new System.Drawing.Size(320, 18);
			checkBoxWrite.Name = "Single write";
			checkBoxWrite.Tag = "single_write?Configuration";
			this.Controls.Add(checkBoxWrite);

			ResumeLayout(false);
		}

		/// <summary>
		/// Clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container only when it exists and disposal is explicit, then
			// lets the base class release the control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
