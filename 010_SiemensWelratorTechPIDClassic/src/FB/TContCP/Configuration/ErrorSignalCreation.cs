/*
 * Lays out a user control with three flat grey group boxes for process value, scaling and error
 * signal settings, each holding labelled combo boxes or text boxes. The constructor builds the
 * controls, then replaces the group box captions with localized text. Each input's Tag is a
 * parameter name followed by "?Configuration", and the Tag of its label adds "?Label".
 */
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
	public class ErrorSignalCreation : UserControl
	{
		private IContainer components;

		private GroupBox ProcessValueGroupBox;

		private Label SensorTypeLabel;

		private Label ProcessValueSourceLabel;

		private ComboBox SensorTypeComboBox;

		private ComboBox ProcessValueSourceComboBox;

		private GroupBox ScalingGroupBox;

		private TextBox OffsetTextBox;

		private Label OffsetLabel;

		private TextBox FactorTextBox;

		private Label FactorLabel;

		private GroupBox ErrorSignalGroupBox;

		private TextBox DeadBandWidthTextBox;

		private Label DeadBandWidthLabel;

		public ErrorSignalCreation()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the group boxes it sets are created there.
			Localize();
		}

		private void Localize()
		{
			ProcessValueGroupBox.MultiLanguageText = new MultiLanguageString("ProcessValueGroupBox", typeof(Resources.TContCPConfigurationErrorSignalCreation));
			ScalingGroupBox.MultiLanguageText = new MultiLanguageString("ScalingGroupBox", typeof(Resources.TContCPConfigurationErrorSignalCreation));
			ErrorSignalGroupBox.MultiLanguageText = new MultiLanguageString("ErrorSignalGroupBox", typeof(Resources.TContCPConfigurationErrorSignalCreation));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration.ErrorSignalCreation));
			this.ProcessValueGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.SensorTypeLabel = new Siemens.Automation.UI.Controls.Label();
			this.ProcessValueSourceLabel = new Siemens.Automation.UI.Controls.Label();
			this.SensorTypeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
			this.ProcessValueSourceComboBox = new Siemens.Automation.UI.Controls.ComboBox();
			this.ScalingGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.OffsetLabel = new Siemens.Automation.UI.Controls.Label();
			this.FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.FactorLabel = new Siemens.Automation.UI.Controls.Label();
			this.ErrorSignalGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.DeadBandWidthTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.DeadBandWidthLabel = new Siemens.Automation.UI.Controls.Label();
			this.ProcessValueGroupBox.SuspendLayout();
			this.ScalingGroupBox.SuspendLayout();
			this.OffsetTextBox.BeginInit();
			this.FactorTextBox.BeginInit();
			this.ErrorSignalGroupBox.SuspendLayout();
			this.DeadBandWidthTextBox.BeginInit();
			this.SuspendLayout();

			this.ProcessValueGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ProcessValueGroupBox.Controls.Add(this.SensorTypeLabel);
			this.ProcessValueGroupBox.Controls.Add(this.ProcessValueSourceLabel);
			this.ProcessValueGroupBox.Controls.Add(this.SensorTypeComboBox);
			this.ProcessValueGroupBox.Controls.Add(this.ProcessValueSourceComboBox);
			this.ProcessValueGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Flat;
			this.ProcessValueGroupBox.LineColor = this.ProcessValueGroupBox.BackColor;
			this.ProcessValueGroupBox.Location = new System.Drawing.Point(12, 12);
			this.ProcessValueGroupBox.Name = "ProcessValueGroupBox";
			this.ProcessValueGroupBox.Size = new System.Drawing.Size(504, 84);
			this.ProcessValueGroupBox.TabIndex = 0;
			this.ProcessValueGroupBox.TabStop = false;
			this.ProcessValueGroupBox.Text = "Process value";

			this.SensorTypeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
			this.SensorTypeLabel.Location = new System.Drawing.Point(1, 54);
			this.SensorTypeLabel.Name = "SensorTypeLabel";
			this.SensorTypeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InputTextBox;
			this.SensorTypeLabel.Size = new System.Drawing.Size(195, 18);
			this.SensorTypeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
			this.SensorTypeLabel.TabIndex = 2;
			this.SensorTypeLabel.Tag = "PER_MODE?Configuration?Label";
			this.SensorTypeLabel.Text = "Sensor type:";
			this.SensorTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.ProcessValueSourceLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
			this.ProcessValueSourceLabel.Location = new System.Drawing.Point(1, 30);
			this.ProcessValueSourceLabel.Name = "ProcessValueSourceLabel";
			this.ProcessValueSourceLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InputTextBox;
			this.ProcessValueSourceLabel.Size = new System.Drawing.Size(195, 18);
			this.ProcessValueSourceLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
			this.ProcessValueSourceLabel.TabIndex = 0;
			this.ProcessValueSourceLabel.Tag = "PVPER_ON?Configuration?Label";
			this.ProcessValueSourceLabel.Text = "Process value source:";
			this.ProcessValueSourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.SensorTypeComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Width3;
			this.SensorTypeComboBox.DisplayContextMenu = true;
			this.SensorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SensorTypeComboBox.FormattingEnabled = true;
			this.SensorTypeComboBox.ImageList = null;
			this.SensorTypeComboBox.ItemHeight = 12;
			this.SensorTypeComboBox.Location = new System.Drawing.Point(204, 54);
			this.SensorTypeComboBox.MaxDropDownItems = 12;
			this.SensorTypeComboBox.MouseHover = false;
			this.SensorTypeComboBox.MultiLanguageText = null;
			this.SensorTypeComboBox.Name = "SensorTypeComboBox";
			this.SensorTypeComboBox.PromptText = null;
			this.SensorTypeComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SensorTypeComboBox.SeparatorsList")));
			this.SensorTypeComboBox.ShowPromptText = false;
			this.SensorTypeComboBox.ShowUnitText = false;
			this.SensorTypeComboBox.Size = new System.Drawing.Size(258, 18);
			this.SensorTypeComboBox.TabIndex = 3;
			this.SensorTypeComboBox.Tag = "PER_MODE?Configuration";
			this.SensorTypeComboBox.UnitText = null;

			this.ProcessValueSourceComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Width3;
			this.ProcessValueSourceComboBox.DisplayContextMenu = true;
			this.ProcessValueSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ProcessValueSourceComboBox.FormattingEnabled = true;
			this.ProcessValueSourceComboBox.ImageList = null;
			this.ProcessValueSourceComboBox.ItemHeight = 12;
			this.ProcessValueSourceComboBox.Location = new System.Drawing.Point(204, 30);
			this.ProcessValueSourceComboBox.MaxDropDownItems = 12;
			this.ProcessValueSourceComboBox.MouseHover = false;
			this.ProcessValueSourceComboBox.MultiLanguageText = null;
			this.ProcessValueSourceComboBox.Name = "ProcessValueSourceComboBox";
			this.ProcessValueSourceComboBox.PromptText = null;
			this.ProcessValueSourceComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("ProcessValueSourceComboBox.SeparatorsList")));
			this.ProcessValueSourceComboBox.ShowPromptText = false;
			this.ProcessValueSourceComboBox.ShowUnitText = false;
			this.ProcessValueSourceComboBox.Size = new System.Drawing.Size(258, 18);
			this.ProcessValueSourceComboBox.TabIndex = 1;
			this.ProcessValueSourceComboBox.Tag = "PVPER_ON?Configuration";
			this.ProcessValueSourceComboBox.UnitText = null;

			this.ScalingGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ScalingGroupBox.Controls.Add(this.OffsetTextBox);
			this.ScalingGroupBox.Controls.Add(this.OffsetLabel);
			this.ScalingGroupBox.Controls.Add(this.FactorTextBox);
			this.ScalingGroupBox.Controls.Add(this.FactorLabel);
			this.ScalingGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Flat;
			this.ScalingGroupBox.LineColor = this.ScalingGroupBox.BackColor;
			this.ScalingGroupBox.Location = new System.Drawing.Point(12, 108);
			this.ScalingGroupBox.Name = "ScalingGroupBox";
			this.ScalingGroupBox.Size = new System.Drawing.Size(504, 84);
			this.ScalingGroupBox.TabIndex = 1;
			this.ScalingGroupBox.TabStop = false;
			this.ScalingGroupBox.Text = "Scaling";

			this.OffsetTextBox.Location = new System.Drawing.Point(204, 54);
			this.OffsetTextBox.Name = "OffsetTextBox";
			this.OffsetTextBox.ShouldValidateValue = true;
			this.OffsetTextBox.Size = new System.Drawing.Size(258, 18);
			this.OffsetTextBox.TabIndex = 3;
			this.OffsetTextBox.Tag = "PV_OFFS?Configuration";
			this.OffsetTextBox.Text = "";

			this.OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
			this.OffsetLabel.Location = new System.Drawing.Point(1, 54);
			this.OffsetLabel.Name = "OffsetLabel";
			this.OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InputTextBox;
			this.OffsetLabel.Size = new System.Drawing.Size(195, 18);
			this.OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
			this.OffsetLabel.TabIndex = 2;
			this.OffsetLabel.Tag = "PV_OFFS?Configuration?Label";
			this.OffsetLabel.Text = "Offset:";
			this.OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.FactorTextBox.Location = new System.Drawing.Point(204, 30);
			this.FactorTextBox.Name = "FactorTextBox";
			this.FactorTextBox.ShouldValidateValue = true;
			this.FactorTextBox.Size = new System.Drawing.Size(258, 18);
			this.FactorTextBox.TabIndex = 1;
			this.FactorTextBox.Tag = "PV_FAC?Configuration";
			this.FactorTextBox.Text = "";

			this.FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
			this.FactorLabel.Location = new System.Drawing.Point(1, 30);
			this.FactorLabel.Name = "FactorLabel";
			this.FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InputTextBox;
			this.FactorLabel.Size = new System.Drawing.Size(195, 18);
			this.FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
			this.FactorLabel.TabIndex = 0;
			this.FactorLabel.Tag = "PV_FAC?Configuration?Label";
			this.FactorLabel.Text = "Factor:";
			this.FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.ErrorSignalGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthTextBox);
			this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthLabel);
			this.ErrorSignalGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Flat;
			this.ErrorSignalGroupBox.LineColor = this.ErrorSignalGroupBox.BackColor;
			this.ErrorSignalGroupBox.Location = new System.Drawing.Point(12, 204);
			this.ErrorSignalGroupBox.Name = "ErrorSignalGroupBox";
			this.ErrorSignalGroupBox.Size = new System.Drawing.Size(504, 60);
			this.ErrorSignalGroupBox.TabIndex = 2;
			this.ErrorSignalGroupBox.TabStop = false;
			this.ErrorSignalGroupBox.Text = "Error signal";

			this.DeadBandWidthTextBox.Location = new System.Drawing.Point(204, 30);
			this.DeadBandWidthTextBox.Name = "DeadBandWidthTextBox";
			this.DeadBandWidthTextBox.ShouldValidateValue = true;
			this.DeadBandWidthTextBox.Size = new System.Drawing.Size(258, 18);
			this.DeadBandWidthTextBox.TabIndex = 1;
			this.DeadBandWidthTextBox.Tag = "DEADB_W?Configuration";
			this.DeadBandWidthTextBox.Text = "";

			this.DeadBandWidthLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
			this.DeadBandWidthLabel.Location = new System.Drawing.Point(1, 30);
			this.DeadBandWidthLabel.Name = "DeadBandWidthLabel";
			this.DeadBandWidthLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InputTextBox;
			this.DeadBandWidthLabel.Size = new System.Drawing.Size(195, 18);
			this.DeadBandWidthLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
			this.DeadBandWidthLabel.TabIndex = 0;
			this.DeadBandWidthLabel.Tag = "DEADB_W?Configuration?Label";
			this.DeadBandWidthLabel.Text = "Dead band width:";
			this.DeadBandWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.AutoScroll = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ErrorSignalGroupBox);
			this.Controls.Add(this.ScalingGroupBox);
			this.Controls.Add(this.ProcessValueGroupBox);
			this.Name = "ErrorSignalCreation";
			this.Size = new System.Drawing.Size(530, 277);

			this.ProcessValueGroupBox.ResumeLayout(false);
			this.ScalingGroupBox.ResumeLayout(false);
			this.OffsetTextBox.EndInit();
			this.FactorTextBox.EndInit();
			this.ErrorSignalGroupBox.ResumeLayout(false);
			this.DeadBandWidthTextBox.EndInit();
			this.ResumeLayout(false);
		}
	}
}
