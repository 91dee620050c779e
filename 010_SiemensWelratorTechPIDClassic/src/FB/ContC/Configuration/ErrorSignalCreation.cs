/*
 * Builds a settings panel with two flat gray group boxes: one for the process value, holding a
 * checkbox and factor and offset text boxes under a bold scaling heading, and one for the error
 * signal, holding a dead band width text box. The constructor creates and lays out the controls,
 * then replaces the captions of both group boxes, the checkbox and the heading with
 * resource-backed multi-language strings. Each input and its label carry a Tag that names a
 * parameter with a "Configuration" suffix, and the labels add "?Label". ErrorSignalCreationView
 * takes this control as its type argument.
 */
#region Using-Directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.Data;
using Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.PIDClassicParser;
using Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.Property;
using Siemens.Welrator.Tech.PIDClassic.Core.PID.Utils;

#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration
{
	/// <summary>
	/// PID process value scaling class
	/// </summary>
	public class ErrorSignalCreation : Siemens.Automation.UI.Controls.UserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private Siemens.Automation.UI.Controls.GroupBox ProcessValueGroupBox;
		private Siemens.Automation.UI.Controls.Label FactorLabel;
		private Siemens.Automation.UI.Controls.CheckBox ProcessValueIOCheckBox;
		private Siemens.Automation.UI.Controls.TextBox OffsetTextBox;
		private Siemens.Automation.UI.Controls.Label OffsetLabel;
		private Siemens.Automation.UI.Controls.Label ScalingLabel;
		private Siemens.Automation.UI.Controls.TextBox FactorTextBox;
		private Siemens.Automation.UI.Controls.GroupBox ErrorSignalGroupBox;
		private Siemens.Automation.UI.Controls.TextBox DeadBandWidthTextBox;
		private Siemens.Automation.UI.Controls.Label DeadBandWidthLabel;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorSignalCreation"/> class.
		/// </summary>
		public ErrorSignalCreation()
		{
			// Must run before Localize, which dereferences the control fields this call assigns;
			// in the reverse order, Localize would throw a NullReferenceException.
			InitializeComponent();

			this.Localize();
		}

		#endregion // Constructor

		#region Method

		/// <summary>
		/// Sets texts for LableControl according to Language.
		/// </summary>
		private void Localize()
		{
			// All four captions come from the same resource type, each keyed by its control's
			// name; the factor, offset and dead band labels keep their designer text.
			ProcessValueGroupBox.MultiLanguageText = new MultiLanguageString(
				"ProcessValueGroupBox",
				typeof(Welrator.Tech.PIDClassic.Resources.ContCConfigurationErrorSignalCreation));

			ProcessValueIOCheckBox.MultiLanguageText = new MultiLanguageString(
				"ProcessValueIOCheckBox",
				typeof(Welrator.Tech.PIDClassic.Resources.ContCConfigurationErrorSignalCreation));

			ScalingLabel.MultiLanguageText = new MultiLanguageString(
				"ScalingLabel",
				typeof(Welrator.Tech.PIDClassic.Resources.ContCConfigurationErrorSignalCreation));

			ErrorSignalGroupBox.MultiLanguageText = new MultiLanguageString(
				"ErrorSignalGroupBox",
				typeof(Welrator.Tech.PIDClassic.Resources.ContCConfigurationErrorSignalCreation));
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ErrorSignalCreation"/> class and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// When called from a finalizer, disposing is false and managed components must not be
			// touched; the null check covers a container that was never created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion // Method

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ProcessValueGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.OffsetLabel = new Siemens.Automation.UI.Controls.Label();
			this.ScalingLabel = new Siemens.Automation.UI.Controls.Label();
			this.FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.ProcessValueIOCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
			this.FactorLabel = new Siemens.Automation.UI.Controls.Label();
			this.ErrorSignalGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.DeadBandWidthTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.DeadBandWidthLabel = new Siemens.Automation.UI.Controls.Label();
			this.ProcessValueGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).BeginInit();
			this.ErrorSignalGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DeadBandWidthTextBox)).BeginInit();
			this.SuspendLayout();
			// 
			// ProcessValueGroupBox
			// 
			this.ProcessValueGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ProcessValueGroupBox.Controls.Add(this.OffsetTextBox);
			this.ProcessValueGroupBox.Controls.Add(this.OffsetLabel);
			this.ProcessValueGroupBox.Controls.Add(this.ScalingLabel);
			this.ProcessValueGroupBox.Controls.Add(this.FactorTextBox);
			this.ProcessValueGroupBox.Controls.Add(this.ProcessValueIOCheckBox);
			this.ProcessValueGroupBox.Controls.Add(this.FactorLabel);
			this.ProcessValueGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Flat;
			this.ProcessValueGroupBox.LineColor = this.ProcessValueGroupBox.BackColor;
			this.ProcessValueGroupBox.Location = new System.Drawing.Point(12, 12);
			this.ProcessValueGroupBox.Name = "ProcessValueGroupBox";
			this.ProcessValueGroupBox.Size = new System.Drawing.Size(504, 138);
			this.ProcessValueGroupBox.TabIndex = 0;
			this.ProcessValueGroupBox.TabStop = false;
			this.ProcessValueGroupBox.Text = "Process value";
			// 
			// OffsetTextBox
			// 
			this.OffsetTextBox.Location = new System.Drawing.Point(204, 108);
			this.OffsetTextBox.Name = "OffsetTextBox";
			this.OffsetTextBox.ShouldValidateValue = true;
			this.OffsetTextBox.Size = new System.Drawing.Size(258, 18);
			this.OffsetTextBox.TabIndex = 5;
			this.OffsetTextBox.Tag = "PV_OFF?Configuration";
			this.OffsetTextBox.Text = "";
			// 
			// OffsetLabel
			// 
			this.OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Single;
			this.OffsetLabel.Location = new System.Drawing.Point(1, 108);
			this.OffsetLabel.Name = "OffsetLabel";
			this.OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Medium;
			this.OffsetLabel.Size = new System.Drawing.Size(195, 18);
			this.OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.OffsetLabel.TabIndex = 4;
			this.OffsetLabel.Tag = "PV_OFF?Configuration?Label";
			this.OffsetLabel.Text = "Offset:";
			this.OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ScalingLabel
			// 
			this.ScalingLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ScalingLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Single;
			this.ScalingLabel.Location = new System.Drawing.Point(12, 60);
			this.ScalingLabel.Name = "ScalingLabel";
			this.ScalingLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Medium;
			this.ScalingLabel.Size = new System.Drawing.Size(258, 18);
			this.ScalingLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.ScalingLabel.TabIndex = 1;
			this.ScalingLabel.Text = "Scaling";
			this.ScalingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FactorTextBox
			// 
			this.FactorTextBox.Location = new System.Drawing.Point(204, 84);
			this.FactorTextBox.Name = "FactorTextBox";
			this.FactorTextBox.ShouldValidateValue = true;
			this.FactorTextBox.Size = new System.Drawing.Size(258, 18);
			this.FactorTextBox.TabIndex = 3;
			this.FactorTextBox.Tag = "PV_FAC?Configuration";
			this.FactorTextBox.Text = "";
			// 
			// ProcessValueIOCheckBox
			// 
			this.ProcessValueIOCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
			this.ProcessValueIOCheckBox.AutoSize = true;
			this.ProcessValueIOCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Single;
			this.ProcessValueIOCheckBox.Location = new System.Drawing.Point(204, 30);
			this.ProcessValueIOCheckBox.Name = "ProcessValueIOCheckBox";
			this.ProcessValueIOCheckBox.ReadOnly = false;
			this.ProcessValueIOCheckBox.Size = new System.Drawing.Size(15, 15);
			this.ProcessValueIOCheckBox.TabIndex = 0;
			this.ProcessValueIOCheckBox.Tag = "PVPER_ON?Configuration";
			this.ProcessValueIOCheckBox.UseVisualStyleBackColor = true;
			// 
			// FactorLabel
			// 
			this.FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Single;
			this.FactorLabel.Location = new System.Drawing.Point(1, 84);
			this.FactorLabel.Name = "FactorLabel";
			this.FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Medium;
			this.FactorLabel.Size = new System.Drawing.Size(195, 18);
			this.FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.FactorLabel.TabIndex = 2;
			this.FactorLabel.Tag = "PV_FAC?Configuration?Label";
			this.FactorLabel.Text = "Factor:";
			this.FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ErrorSignalGroupBox
			// 
			this.ErrorSignalGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthTextBox);
			this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthLabel);
			this.ErrorSignalGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Flat;
			this.ErrorSignalGroupBox.LineColor = this.ErrorSignalGroupBox.BackColor;
			this.ErrorSignalGroupBox.Location = new System.Drawing.Point(12, 162);
			this.ErrorSignalGroupBox.Name = "ErrorSignalGroupBox";
			this.ErrorSignalGroupBox.Size = new System.Drawing.Size(504, 60);
			this.ErrorSignalGroupBox.TabIndex = 1;
			this.ErrorSignalGroupBox.TabStop = false;
			this.ErrorSignalGroupBox.Text = "Error signal";
			// 
			// DeadBandWidthTextBox
			// 
			this.DeadBandWidthTextBox.Location = new System.Drawing.Point(204, 30);
			this.DeadBandWidthTextBox.Name = "DeadBandWidthTextBox";
			this.DeadBandWidthTextBox.ShouldValidateValue = true;
			this.DeadBandWidthTextBox.Size = new System.Drawing.Size(258, 18);
			this.DeadBandWidthTextBox.TabIndex = 1;
			this.DeadBandWidthTextBox.Tag = "DEADB_W?Configuration";
			this.DeadBandWidthTextBox.Text = "";
			// 
			// DeadBandWidthLabel
			// 
			this.DeadBandWidthLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Single;
			this.DeadBandWidthLabel.Location = new System.Drawing.Point(1, 30);
			this.DeadBandWidthLabel.Name = "DeadBandWidthLabel";
			this.DeadBandWidthLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Medium;
			this.DeadBandWidthLabel.Size = new System.Drawing.Size(195, 18);
			this.DeadBandWidthLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.DeadBandWidthLabel.TabIndex = 0;
			this.DeadBandWidthLabel.Tag = "DEADB_W?Configuration?Label";
			this.DeadBandWidthLabel.Text = "Dead band width:";
			this.DeadBandWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ErrorSignalCreation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.ErrorSignalGroupBox);
			this.Controls.Add(this.ProcessValueGroupBox);
			this.Name = "ErrorSignalCreation";
			this.Size = new System.Drawing.Size(526, 234);
			this.ProcessValueGroupBox.ResumeLayout(false);
			this.ProcessValueGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).EndInit();
			this.ErrorSignalGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DeadBandWidthTextBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion // Windows Form Designer generated code
	}
}
