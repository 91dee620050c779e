/*
 * Builds the configuration panel with two group boxes. The process value box holds an I/O checkbox
 * plus factor and offset text boxes under a scaling heading, and the error signal box holds a dead
 * band width text box. The constructor lays out the controls and then puts localized text on the
 * group boxes, checkbox and heading. Each input and label carries a Tag, and a label's Tag is its
 * input's Tag plus a ?Label suffix.
 */
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration
{
	public class ErrorSignalCreation : Siemens.Automation.UI.Controls.UserControl
	{
		private System.ComponentModel.IContainer components;

		private Siemens.Automation.UI.Controls.Label DeadBandWidthLabel;

		private Siemens.Automation.UI.Controls.TextBox DeadBandWidthTextBox;

		private Siemens.Automation.UI.Controls.CheckBox ProcessValueIOCheckBox;

		private Siemens.Automation.UI.Controls.Label ScalingLabel;

		private Siemens.Automation.UI.Controls.Label FactorLabel;

		private Siemens.Automation.UI.Controls.Label OffsetLabel;

		private Siemens.Automation.UI.Controls.GroupBox ErrorSignalGroupBox;

		private Siemens.Automation.UI.Controls.TextBox FactorTextBox;

		private Siemens.Automation.UI.Controls.TextBox OffsetTextBox;

		private Siemens.Automation.UI.Controls.GroupBox ProcessValueGroupBox;

		public ErrorSignalCreation()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because the controls it sets are created there
			// and would still be null before it.
			Localize();
		}

		/// <summary>
		/// The factor, offset and dead band labels are not set here and keep their designer text.
		/// </summary>
		private void Localize()
		{
			ProcessValueGroupBox.MultiLanguageText = new MultiLanguageString("ProcessValueGroupBox", typeof(ContSConfigurationErrorSignalCreation));
			ProcessValueIOCheckBox.MultiLanguageText = new MultiLanguageString("ProcessValueIOCheckBox", typeof(ContSConfigurationErrorSignalCreation));
			ScalingLabel.MultiLanguageText = new MultiLanguageString("ScalingLabel", typeof(ContSConfigurationErrorSignalCreation));
			ErrorSignalGroupBox.MultiLanguageText = new MultiLanguageString("ErrorSignalGroupBox", typeof(ContSConfigurationErrorSignalCreation));
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and it exists; base disposal runs
			// either way.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ProcessValueGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
			FactorLabel = new Siemens.Automation.UI.Controls.Label();
			OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
			OffsetLabel = new Siemens.Automation.UI.Controls.Label();
			ProcessValueIOCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
			ScalingLabel = new Siemens.Automation.UI.Controls.Label();
			ErrorSignalGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			DeadBandWidthTextBox = new Siemens.Automation.UI.Controls.TextBox();
			DeadBandWidthLabel = new Siemens.Automation.UI.Controls.Label();
			ProcessValueGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)OffsetTextBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)FactorTextBox).BeginInit();
			ErrorSignalGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)DeadBandWidthTextBox).BeginInit();
			SuspendLayout();
			ProcessValueGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			ProcessValueGroupBox.Controls.Add(OffsetTextBox);
			ProcessValueGroupBox.Controls.Add(OffsetLabel);
			ProcessValueGroupBox.Controls.Add(FactorTextBox);
			ProcessValueGroupBox.Controls.Add(FactorLabel);
			ProcessValueGroupBox.Controls.Add(ProcessValueIOCheckBox);
			ProcessValueGroupBox.Controls.Add(ScalingLabel);
			ProcessValueGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.shrinkLine;
			ProcessValueGroupBox.LineColor = ProcessValueGroupBox.BackColor;
			ProcessValueGroupBox.Location = new System.Drawing.Point(12, 12);
			ProcessValueGroupBox.Name = "ProcessValueGroupBox";
			ProcessValueGroupBox.Size = new System.Drawing.Size(504, 138);
			ProcessValueGroupBox.TabIndex = 0;
			ProcessValueGroupBox.TabStop = false;
			ProcessValueGroupBox.Text = "Process value";
			FactorTextBox.Location = new System.Drawing.Point(204, 84);
			FactorTextBox.Name = "FactorTextBox";
			FactorTextBox.ShouldValidateValue = true;
			FactorTextBox.Size = new System.Drawing.Size(258, 18);
			FactorTextBox.TabIndex = 3;
			FactorTextBox.Tag = "PV_FAC?Configuration";
			FactorTextBox.Text = "";
			FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TopLine;
			FactorLabel.Location = new System.Drawing.Point(1, 84);
			FactorLabel.Name = "FactorLabel";
			FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.HorizontalLabelType;
			FactorLabel.Size = new System.Drawing.Size(195, 18);
			FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelFont;
			FactorLabel.TabIndex = 2;
			FactorLabel.Tag = "PV_FAC?Configuration?Label";
			FactorLabel.Text = "Factor:";
			FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			OffsetTextBox.Location = new System.Drawing.Point(204, 108);
			OffsetTextBox.Name = "OffsetTextBox";
			OffsetTextBox.ShouldValidateValue = true;
			OffsetTextBox.Size = new System.Drawing.Size(258, 18);
			OffsetTextBox.TabIndex = 5;
			OffsetTextBox.Tag = "PV_OFF?Configuration";
			OffsetTextBox.Text = "";
			OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TopLine;
			OffsetLabel.Location = new System.Drawing.Point(1, 108);
			OffsetLabel.Name = "OffsetLabel";
			OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.HorizontalLabelType;
			OffsetLabel.Size = new System.Drawing.Size(195, 18);
			OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelFont;
			OffsetLabel.TabIndex = 4;
			OffsetLabel.Tag = "PV_OFF?Configuration?Label";
			OffsetLabel.Text = "Offset:";
			OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ProcessValueIOCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
			ProcessValueIOCheckBox.AutoSize = true;
			ProcessValueIOCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TopLine;
			ProcessValueIOCheckBox.Location = new System.Drawing.Point(204, 30);
			ProcessValueIOCheckBox.Name = "ProcessValueIOCheckBox";
			ProcessValueIOCheckBox.ReadOnly = false;
			ProcessValueIOCheckBox.Size = new System.Drawing.Size(15, 15);
			ProcessValueIOCheckBox.TabIndex = 0;
			ProcessValueIOCheckBox.Tag = "PVPER_ON?Configuration";
			ProcessValueIOCheckBox.UseVisualStyleBackColor = true;
			ScalingLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			ScalingLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TopLine;
			ScalingLabel.Location = new System.Drawing.Point(12, 60);
			ScalingLabel.Name = "ScalingLabel";
			ScalingLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.HorizontalLabelType;
			ScalingLabel.Size = new System.Drawing.Size(252, 18);
			ScalingLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelFont;
			ScalingLabel.TabIndex = 1;
			ScalingLabel.Text = "Scaling";
			ScalingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ErrorSignalGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			ErrorSignalGroupBox.Controls.Add(DeadBandWidthTextBox);
			ErrorSignalGroupBox.Controls.Add(DeadBandWidthLabel);
			ErrorSignalGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.shrinkLine;
			ErrorSignalGroupBox.LineColor = ErrorSignalGroupBox.BackColor;
			ErrorSignalGroupBox.Location = new System.Drawing.Point(12, 162);
			ErrorSignalGroupBox.Name = "ErrorSignalGroupBox";
			ErrorSignalGroupBox.Size = new System.Drawing.Size(504, 60);
			ErrorSignalGroupBox.TabIndex = 1;
			ErrorSignalGroupBox.TabStop = false;
			ErrorSignalGroupBox.Text = "Error signal";
			DeadBandWidthTextBox.Location = new System.Drawing.Point(204, 30);
			DeadBandWidthTextBox.Name = "DeadBandWidthTextBox";
			DeadBandWidthTextBox.ShouldValidateValue = true;
			DeadBandWidthTextBox.Size = new System.Drawing.Size(258, 18);
			DeadBandWidthTextBox.TabIndex = 1;
			DeadBandWidthTextBox.Tag = "DEADB_W?Configuration";
			DeadBandWidthTextBox.Text = "";
			DeadBandWidthLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TopLine;
			DeadBandWidthLabel.Location = new System.Drawing.Point(1, 30);
			DeadBandWidthLabel.Name = "DeadBandWidthLabel";
			DeadBandWidthLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.HorizontalLabelType;
			DeadBandWidthLabel.Size = new System.Drawing.Size(195, 18);
			DeadBandWidthLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelFont;
			DeadBandWidthLabel.TabIndex = 0;
			DeadBandWidthLabel.Tag = "DEADB_W?Configuration?Label";
			DeadBandWidthLabel.Text = "Dead band width:";
			DeadBandWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			AutoScroll = true;
			base.Controls.Add(ErrorSignalGroupBox);
			base.Controls.Add(ProcessValueGroupBox);
			base.Name = "ErrorSignalCreation";
			base.Size = new System.Drawing.Size(526, 234);
			ProcessValueGroupBox.ResumeLayout(false);
			ProcessValueGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)OffsetTextBox).EndInit();
			((System.ComponentModel.ISupportInitialize)FactorTextBox).EndInit();
			ErrorSignalGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)DeadBandWidthTextBox).EndInit();
			ResumeLayout(false);
		}
	}
}
