using System.Collections.Generic;
using Siemens.Automation.Basics;
using System.ComponentModel;
using System.Linq;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Editor;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	// ReSharper disable once UnusedMember.Global
	public class BehaviorDQ0 : AbstractDeactivatableControl, IVersionSupport
	{
		private RadioButton m_UseCounterValue;

		private RadioButton m_UseMeasuredValue;

		private TextBox m_Hysteresis;

		private Label m_HysteresisLabel;

        private System.ComponentModel.IContainer components;
        protected GroupBox OutputBehaviorGroupBox { get; private set; }
        protected TextBox PulseDuration { get; private set; }
        protected ComboBox CountingDirection { get; private set; }
        protected ComboBox SetOutput { get; private set; }
        protected Label PulseDurationLabel { get; private set; }
        protected Label CountingDirectionLabel { get; private set; }
        protected Label SetOutputLabel { get; private set; }
        protected Label SignalDurationLabel4 { get; private set; }
        protected Label SignalDurationLabel3 { get; private set; }
        protected Label SignalDurationLabel2 { get; private set; }
        protected Label SignalDurationLabel1 { get; private set; }
        private Label LowerLimitLabel;
        private Label UpperLimitLabel;
        protected Label ReferenceValue1_1Label { get; private set; }
        protected Label ReferenceValue0_1Label { get; private set; }
        protected TextBox ReferenceValue { get; private set; }
        protected TextBox ReferenceValue1_1 { get; private set; }
        protected TextBox ReferenceValue0_1 { get; private set; }
        private TextBox LowerLimit;
        private TextBox UpperLimit;
        private Label TimeAxisLabel2;
        private Label TimeAxisLabel1;
        protected Label ReferenceValueLabel { get; private set; }
        private Label ValueAxisLabel;
        protected Label PlcResetLabel { get; private set; }
        protected Label PlcSetLabel { get; private set; }
        protected Label DoAxisLabel { get; private set; }
        protected GraphicsContainer OutputBehaviorImage { get; private set; }
        protected ComboBox SubstituteValue { get; private set; }
        protected Label SubstituteValueLabel { get; private set; }


        public BehaviorDQ0()
		{
			InitializeComponent();
			// ReSharper disable once StringLiteralTypo
			Tag = "Configuration.BehaviorDQ0.SetOutput";
			foreach (var control in Controls.Cast<System.Windows.Forms.Control>()
				.Traverse(c => c.Controls.Cast<System.Windows.Forms.Control>())
				.Where(c => c.AccessibleName != null))
			{
				control.AccessibleName = $"{GetType().Name}.{control.AccessibleName}";
			}

			Localize();
		}

		protected virtual void Localize()
		{
			OutputBehaviorGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Of_DO0",
				typeof(CommonResource));
			ValueAxisLabel.MultiLanguageText = new MultiLanguageString("Text_Counter_Value", typeof(CommonResource));
			DoAxisLabel.MultiLanguageText = new MultiLanguageString("Text_DQ0", typeof(CommonResource));
		}

		public void SwitchToVersion(int majorVersion)
		{
			if (majorVersion >= 3)
			{
				InsertOpModeRadioButtonGroup();

				ValueAxisLabel.Tag = "BehaviorDQ_ValueAxisLabel";

				// ReSharper disable StringLiteralTypo
				ReferenceValue.Tag += "_Switch";
				ReferenceValue1_1.Tag += "_Switch";
				ReferenceValue0_1.Tag += "_Switch";
				UpperLimit.Tag += "_DQ";
				UpperLimitLabel.Tag = UpperLimit.Tag + "?Label";
				LowerLimit.Tag += "_DQ";
				LowerLimitLabel.Tag = LowerLimit.Tag + "?Label";
				// ReSharper restore StringLiteralTypo
			}
		}

		private void InsertOpModeRadioButtonGroup()
		{
			// ReSharper disable StringLiteralTypo
			var readOnly = this is BehaviorDQ1;
			m_UseCounterValue = new RadioButton { Location = new System.Drawing.Point(330, 378), Width = 354, Tag = "Configuration.OperatingMode" + (readOnly ? "?ReadOnly##1" : "##1"), AccessibleName = "UseCounterValue" };
			m_UseMeasuredValue = new RadioButton { Location = new System.Drawing.Point(330, 402), Width = 354, Tag = "Configuration.OperatingMode" + (readOnly ? "?ReadOnly##2" : "##2"), AccessibleName = "UseMeasuredValue" };
			m_Hysteresis = new TextBox { Location = new System.Drawing.Point(330, 534), Width = 284, Tag = readOnly ? "Configuration.Hysteresis?ReadOnly" : "Configuration.Hysteresis", AccessibleName = "Hysteresis" };
			m_HysteresisLabel = new Label { Location = new System.Drawing.Point(18, 534), Width = 284, TextAlign = System.Drawing.ContentAlignment.MiddleRight, Size=new System.Drawing.Size(306,18), Tag = "Configuration.Hysteresis?Label" };
			// ReSharper restore StringLiteralTypo

			OutputBehaviorGroupBox.Height = 564;
			ShiftControlsBelowOpMode();

			OutputBehaviorGroupBox.Controls.Add(m_UseCounterValue);
			OutputBehaviorGroupBox.Controls.Add(m_UseMeasuredValue);
			OutputBehaviorGroupBox.Controls.Add(m_Hysteresis);
			OutputBehaviorGroupBox.Controls.Add(m_HysteresisLabel);
		}

		private void ShiftControlsBelowOpMode()
		{
			var y = 414;
			SetOutput.Top = (SetOutputLabel.Top = y += 24);
			CountingDirection.Top = (CountingDirectionLabel.Top = y += 24);
			PulseDuration.Top = (PulseDurationLabel.Top = y += 24);
			SubstituteValue.Top = (SubstituteValueLabel.Top = y += 24);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// ReSharper disable StringLiteralTypo
			System.ComponentModel.ComponentResourceManager resources =
			new System.ComponentModel.ComponentResourceManager(typeof(BehaviorDQ0));
			this.OutputBehaviorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.PulseDuration = new Siemens.Automation.UI.Controls.TextBox();
			this.SubstituteValue = new Siemens.Automation.UI.Controls.ComboBox();
			this.CountingDirection = new Siemens.Automation.UI.Controls.ComboBox();
			this.SetOutput = new Siemens.Automation.UI.Controls.ComboBox();
			this.SubstituteValueLabel = new Siemens.Automation.UI.Controls.Label();
			this.PulseDurationLabel = new Siemens.Automation.UI.Controls.Label();
			this.CountingDirectionLabel = new Siemens.Automation.UI.Controls.Label();
			this.SetOutputLabel = new Siemens.Automation.UI.Controls.Label();
			this.SignalDurationLabel4 = new Siemens.Automation.UI.Controls.Label();
			this.SignalDurationLabel3 = new Siemens.Automation.UI.Controls.Label();
			this.SignalDurationLabel2 = new Siemens.Automation.UI.Controls.Label();
			this.SignalDurationLabel1 = new Siemens.Automation.UI.Controls.Label();
			this.ReferenceValue = new Siemens.Automation.UI.Controls.TextBox();
			this.LowerLimitLabel = new Siemens.Automation.UI.Controls.Label();
			this.UpperLimitLabel = new Siemens.Automation.UI.Controls.Label();
			this.LowerLimit = new Siemens.Automation.UI.Controls.TextBox();
			this.UpperLimit = new Siemens.Automation.UI.Controls.TextBox();
			this.TimeAxisLabel2 = new Siemens.Automation.UI.Controls.Label();
			this.TimeAxisLabel1 = new Siemens.Automation.UI.Controls.Label();
			this.ValueAxisLabel = new Siemens.Automation.UI.Controls.Label();
			this.PlcResetLabel = new Siemens.Automation.UI.Controls.Label();
			this.PlcSetLabel = new Siemens.Automation.UI.Controls.Label();
			this.DoAxisLabel = new Siemens.Automation.UI.Controls.Label();
			this.OutputBehaviorImage = new Siemens.Automation.UI.Controls.GraphicsContainer();
			this.ReferenceValue1_1Label = new Siemens.Automation.UI.Controls.Label();
			this.ReferenceValue0_1Label = new Siemens.Automation.UI.Controls.Label();
			this.ReferenceValue0_1 = new Siemens.Automation.UI.Controls.TextBox();
			this.ReferenceValueLabel = new Siemens.Automation.UI.Controls.Label();
			this.ReferenceValue1_1 = new Siemens.Automation.UI.Controls.TextBox();
			this.OutputBehaviorGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PulseDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UpperLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue0_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue1_1)).BeginInit();
			this.SuspendLayout();
			// 
			// OutputBehaviorGroupBox
			// 
			this.OutputBehaviorGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.OutputBehaviorGroupBox.Controls.Add(this.PulseDuration);
			this.OutputBehaviorGroupBox.Controls.Add(this.SubstituteValue);
			this.OutputBehaviorGroupBox.Controls.Add(this.CountingDirection);
			this.OutputBehaviorGroupBox.Controls.Add(this.SetOutput);
			this.OutputBehaviorGroupBox.Controls.Add(this.SubstituteValueLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.PulseDurationLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.CountingDirectionLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.SetOutputLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.SignalDurationLabel4);
			this.OutputBehaviorGroupBox.Controls.Add(this.SignalDurationLabel3);
			this.OutputBehaviorGroupBox.Controls.Add(this.SignalDurationLabel2);
			this.OutputBehaviorGroupBox.Controls.Add(this.SignalDurationLabel1);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue);
			this.OutputBehaviorGroupBox.Controls.Add(this.LowerLimitLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.UpperLimitLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.LowerLimit);
			this.OutputBehaviorGroupBox.Controls.Add(this.UpperLimit);
			this.OutputBehaviorGroupBox.Controls.Add(this.TimeAxisLabel2);
			this.OutputBehaviorGroupBox.Controls.Add(this.TimeAxisLabel1);
			this.OutputBehaviorGroupBox.Controls.Add(this.ValueAxisLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.PlcResetLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.PlcSetLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.DoAxisLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.OutputBehaviorImage);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue1_1Label);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue0_1Label);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue0_1);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValueLabel);
			this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue1_1);
			this.OutputBehaviorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.A;
			this.OutputBehaviorGroupBox.Location = new System.Drawing.Point(12, 12);
			this.OutputBehaviorGroupBox.Name = "OutputBehaviorGroupBox";
			this.OutputBehaviorGroupBox.Size = new System.Drawing.Size(696, 480);
			this.OutputBehaviorGroupBox.TabIndex = 21;
			this.OutputBehaviorGroupBox.TabStop = false;
			this.OutputBehaviorGroupBox.Text = "Function of DQ x";
			// 
			// PulseDuration
			// 
			this.PulseDuration.AccessibleName = "PulseDuration";
			this.PulseDuration.Location = new System.Drawing.Point(330, 426);
			this.PulseDuration.Name = "PulseDuration";
			this.PulseDuration.ShouldValidateValue = true;
			this.PulseDuration.Size = new System.Drawing.Size(284, 18);
			this.PulseDuration.TabIndex = 6;
			this.PulseDuration.Tag = "Configuration.BehaviorDQ0.PulseDuration";
			this.PulseDuration.Text = "";
			// 
			// SubstituteValue
			// 
			this.SubstituteValue.AccessibleName = "SubstituteValue";
			this.SubstituteValue.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Auto;
			this.SubstituteValue.DisplayContextMenu = true;
			this.SubstituteValue.FormattingEnabled = true;
			this.SubstituteValue.ImageList = null;
			this.SubstituteValue.ItemHeight = 12;
			this.SubstituteValue.Location = new System.Drawing.Point(330, 450);
			this.SubstituteValue.MaxDropDownItems = 12;
			this.SubstituteValue.MouseHover = false;
			this.SubstituteValue.MultiLanguageText = null;
			this.SubstituteValue.Name = "SubstituteValue";
			this.SubstituteValue.PromptText = null;
			this.SubstituteValue.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SubstituteValue.SeparatorsList")));
			this.SubstituteValue.ShowPromptText = false;
			this.SubstituteValue.ShowUnitText = false;
			this.SubstituteValue.Size = new System.Drawing.Size(284, 18);
			this.SubstituteValue.TabIndex = 7;
			this.SubstituteValue.Tag = "Configuration.BehaviorDQ0.SubstituteValDQ";
			this.SubstituteValue.UnitText = null;
			// 
			// CountingDirection
			// 
			this.CountingDirection.AccessibleName = "CountingDirection";
			this.CountingDirection.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Auto;
			this.CountingDirection.DisplayContextMenu = true;
			this.CountingDirection.FormattingEnabled = true;
			this.CountingDirection.ImageList = null;
			this.CountingDirection.ItemHeight = 12;
			this.CountingDirection.Location = new System.Drawing.Point(330, 402);
			this.CountingDirection.MaxDropDownItems = 12;
			this.CountingDirection.MouseHover = false;
			this.CountingDirection.MultiLanguageText = null;
			this.CountingDirection.Name = "CountingDirection";
			this.CountingDirection.PromptText = null;
			this.CountingDirection.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("CountingDirection.SeparatorsList")));
			this.CountingDirection.ShowPromptText = false;
			this.CountingDirection.ShowUnitText = false;
			this.CountingDirection.Size = new System.Drawing.Size(284, 18);
			this.CountingDirection.TabIndex = 5;
			this.CountingDirection.Tag = "Configuration.BehaviorDQ0.CountingDirection";
			this.CountingDirection.UnitText = null;
			// 
			// SetOutput
			// 
			this.SetOutput.AccessibleName = "SetOutput";
			this.SetOutput.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Auto;
			this.SetOutput.DisplayContextMenu = true;
			this.SetOutput.FormattingEnabled = true;
			this.SetOutput.ImageList = null;
			this.SetOutput.ItemHeight = 12;
			this.SetOutput.Location = new System.Drawing.Point(330, 378);
			this.SetOutput.MaxDropDownItems = 12;
			this.SetOutput.MouseHover = false;
			this.SetOutput.MultiLanguageText = null;
			this.SetOutput.Name = "SetOutput";
			this.SetOutput.PromptText = null;
			this.SetOutput.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SetOutput.SeparatorsList")));
			this.SetOutput.ShowPromptText = false;
			this.SetOutput.ShowUnitText = false;
			this.SetOutput.Size = new System.Drawing.Size(284, 18);
			this.SetOutput.TabIndex = 4;
			this.SetOutput.Tag = "Configuration.BehaviorDQ0.SetOutput";
			this.SetOutput.UnitText = null;
			// 
			// SubstituteValueLabel
			// 
			this.SubstituteValueLabel.AccessibleName = "SubstituteValueLabel";
			this.SubstituteValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SubstituteValueLabel.Location = new System.Drawing.Point(18, 450);
			this.SubstituteValueLabel.Name = "SubstituteValueLabel";
			this.SubstituteValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SubstituteValueLabel.Size = new System.Drawing.Size(306, 18);
			this.SubstituteValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SubstituteValueLabel.TabIndex = 38;
			this.SubstituteValueLabel.Tag = "Configuration.BehaviorDQ0.SubstituteValDQ?Label";
			this.SubstituteValueLabel.Text = "Substitute value for DQ x";
			this.SubstituteValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PulseDurationLabel
			// 
			this.PulseDurationLabel.AccessibleName = "PulseDurationLabel";
			this.PulseDurationLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.PulseDurationLabel.Location = new System.Drawing.Point(18, 426);
			this.PulseDurationLabel.Name = "PulseDurationLabel";
			this.PulseDurationLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.PulseDurationLabel.Size = new System.Drawing.Size(306, 18);
			this.PulseDurationLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.PulseDurationLabel.TabIndex = 40;
			this.PulseDurationLabel.Tag = "Configuration.BehaviorDQ0.PulseDuration?Label";
			this.PulseDurationLabel.Text = "Pulse duration";
			this.PulseDurationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// CountingDirectionLabel 
			//
			this.CountingDirectionLabel.AccessibleName = "CountingDirectionLabel";
			this.CountingDirectionLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.CountingDirectionLabel.Location = new System.Drawing.Point(18, 402);
			this.CountingDirectionLabel.Name = "CountingDirectionLabel";
			this.CountingDirectionLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.CountingDirectionLabel.Size = new System.Drawing.Size(306, 18);
			this.CountingDirectionLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.CountingDirectionLabel.TabIndex = 38;
			this.CountingDirectionLabel.Tag = "Configuration.BehaviorDQ0.CountingDirection?Label";
			this.CountingDirectionLabel.Text = "Counting direction";
			this.CountingDirectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SetOutputLabel
			// 
			this.SetOutputLabel.AccessibleName = "SetOutputLabel";
			this.SetOutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SetOutputLabel.Location = new System.Drawing.Point(18, 378);
			this.SetOutputLabel.Name = "SetOutputLabel";
			this.SetOutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SetOutputLabel.Size = new System.Drawing.Size(306, 18);
			this.SetOutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SetOutputLabel.TabIndex = 39;
			this.SetOutputLabel.Tag = "Configuration.BehaviorDQ0.SetOutput?Label";
			this.SetOutputLabel.Text = "Set output";
			this.SetOutputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SignalDurationLabel4
			// 
			this.SignalDurationLabel4.AccessibleName = "SignalDurationLabel4";
			this.SignalDurationLabel4.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SignalDurationLabel4.Location = new System.Drawing.Point(378, 354);
			this.SignalDurationLabel4.Name = "SignalDurationLabel4";
			this.SignalDurationLabel4.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SignalDurationLabel4.Size = new System.Drawing.Size(72, 18);
			this.SignalDurationLabel4.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SignalDurationLabel4.TabIndex = 37;
			this.SignalDurationLabel4.Text = "T";
			this.SignalDurationLabel4.Tag = "PulseDurationSymbolDQ0CountingDown";
			this.SignalDurationLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SignalDurationLabel3
			// 
			this.SignalDurationLabel3.AccessibleName = "SignalDurationLabel3";
			this.SignalDurationLabel3.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SignalDurationLabel3.Location = new System.Drawing.Point(234, 354);
			this.SignalDurationLabel3.Name = "SignalDurationLabel3";
			this.SignalDurationLabel3.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SignalDurationLabel3.Size = new System.Drawing.Size(72, 18);
			this.SignalDurationLabel3.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SignalDurationLabel3.TabIndex = 33;
			this.SignalDurationLabel3.Text = "T";
			this.SignalDurationLabel3.Tag = "PulseDurationSymbolDQ0CountingDown";
			this.SignalDurationLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SignalDurationLabel2
			// 
			this.SignalDurationLabel2.AccessibleName = "SignalDurationLabel2";
			this.SignalDurationLabel2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SignalDurationLabel2.Location = new System.Drawing.Point(162, 354);
			this.SignalDurationLabel2.Name = "SignalDurationLabel2";
			this.SignalDurationLabel2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SignalDurationLabel2.Size = new System.Drawing.Size(48, 18);
			this.SignalDurationLabel2.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SignalDurationLabel2.TabIndex = 35;
			this.SignalDurationLabel2.Text = "T";
			this.SignalDurationLabel2.Tag = "PulseDurationSymbolDQ0CountingUp";
			this.SignalDurationLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SignalDurationLabel1
			// 
			this.SignalDurationLabel1.AccessibleName = "SignalDurationLabel1";
			this.SignalDurationLabel1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.SignalDurationLabel1.Location = new System.Drawing.Point(18, 354);
			this.SignalDurationLabel1.Name = "SignalDurationLabel1";
			this.SignalDurationLabel1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.SignalDurationLabel1.Size = new System.Drawing.Size(48, 18);
			this.SignalDurationLabel1.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.SignalDurationLabel1.TabIndex = 36;
			this.SignalDurationLabel1.Text = "T";
			this.SignalDurationLabel1.Tag = "PulseDurationSymbolDQ0CountingUp";
			this.SignalDurationLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ReferenceValue
			// 
			this.ReferenceValue.AccessibleName = "ReferenceValue";
			this.ReferenceValue.Location = new System.Drawing.Point(474, 162);
			this.ReferenceValue.Name = "ReferenceValue";
			this.ReferenceValue.ShouldValidateValue = true;
			this.ReferenceValue.Size = new System.Drawing.Size(138, 18);
			this.ReferenceValue.TabIndex = 2;
			this.ReferenceValue.Tag = "Configuration.Values.Reference0";
			this.ReferenceValue.Text = "";
			this.ReferenceValue.Visible = false;
			// 
			// LowerLimitLabel
			// 
			this.LowerLimitLabel.AccessibleName = "LowerLimitLabel";
			this.LowerLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.LowerLimitLabel.Location = new System.Drawing.Point(474, 210);
			this.LowerLimitLabel.Name = "LowerLimitLabel";
			this.LowerLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.LowerLimitLabel.Size = new System.Drawing.Size(210, 18);
			this.LowerLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.LowerLimitLabel.TabIndex = 25;
			this.LowerLimitLabel.Tag = "Configuration.Values.LowerCountingLimit?Label";
			this.LowerLimitLabel.Text = "Lower limit";
			this.LowerLimitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// UpperLimitLabel
			// 
			this.UpperLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.UpperLimitLabel.Location = new System.Drawing.Point(474, 66);
			this.UpperLimitLabel.Name = "UpperLimitLabel";
			this.UpperLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.UpperLimitLabel.Size = new System.Drawing.Size(210, 18);
			this.UpperLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.UpperLimitLabel.TabIndex = 24;
			this.UpperLimitLabel.Tag = "Configuration.Values.UpperCountingLimit?Label";
			this.UpperLimitLabel.Text = "Upper limit";
			this.UpperLimitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// LowerLimit
			// 
			this.LowerLimit.AccessibleName = "LowerLimit";
			this.LowerLimit.Location = new System.Drawing.Point(474, 234);
			this.LowerLimit.Name = "LowerLimit";
			this.LowerLimit.ShouldValidateValue = true;
			this.LowerLimit.Size = new System.Drawing.Size(138, 18);
			this.LowerLimit.TabIndex = 3;
			this.LowerLimit.Tag = "Configuration.Values.LowerCountingLimit";
			this.LowerLimit.Text = "";
			// 
			// UpperLimit
			// 
			this.UpperLimit.AccessibleName = "UpperLimit";
			this.UpperLimit.Location = new System.Drawing.Point(474, 90);
			this.UpperLimit.Name = "UpperLimit";
			this.UpperLimit.ShouldValidateValue = true;
			this.UpperLimit.Size = new System.Drawing.Size(138, 18);
			this.UpperLimit.TabIndex = 0;
			this.UpperLimit.Tag = "Configuration.Values.UpperCountingLimit";
			this.UpperLimit.Text = "";
			// 
			// TimeAxisLabel2
			// 
			this.TimeAxisLabel2.AccessibleName = "TimeAxisLabel2";
			this.TimeAxisLabel2.BackColor = System.Drawing.Color.Transparent;
			this.TimeAxisLabel2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.TimeAxisLabel2.Location = new System.Drawing.Point(450, 330);
			this.TimeAxisLabel2.Name = "TimeAxisLabel2";
			this.TimeAxisLabel2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.TimeAxisLabel2.Size = new System.Drawing.Size(18, 18);
			this.TimeAxisLabel2.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.TimeAxisLabel2.TabIndex = 19;
			this.TimeAxisLabel2.Tag = "TimeAxisLabel2";
			this.TimeAxisLabel2.Text = "t";
			// 
			// TimeAxisLabel1
			// 
			this.TimeAxisLabel1.AccessibleName = "TimeAxisLabel1";
			this.TimeAxisLabel1.BackColor = System.Drawing.Color.Transparent;
			this.TimeAxisLabel1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.TimeAxisLabel1.Location = new System.Drawing.Point(450, 258);
			this.TimeAxisLabel1.Name = "TimeAxisLabel1";
			this.TimeAxisLabel1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.TimeAxisLabel1.Size = new System.Drawing.Size(18, 18);
			this.TimeAxisLabel1.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.TimeAxisLabel1.TabIndex = 20;
			this.TimeAxisLabel1.Tag = "TimeAxisLabel1";
			this.TimeAxisLabel1.Text = "t";
			// 
			// ValueAxisLabel
			// 
			this.ValueAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.ValueAxisLabel.Location = new System.Drawing.Point(18, 42);
			this.ValueAxisLabel.Name = "ValueAxisLabel";
			this.ValueAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.ValueAxisLabel.Size = new System.Drawing.Size(312, 18);
			this.ValueAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.ValueAxisLabel.TabIndex = 18;
			this.ValueAxisLabel.Text = "Counter value label";
			this.ValueAxisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PlcResetLabel
			// 
			this.PlcResetLabel.AccessibleName = "PlcResetLabel";
			this.PlcResetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.PlcResetLabel.Location = new System.Drawing.Point(264, 282);
			this.PlcResetLabel.Name = "PlcResetLabel";
			this.PlcResetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.PlcResetLabel.Size = new System.Drawing.Size(108, 18);
			this.PlcResetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.PlcResetLabel.TabIndex = 32;
			this.PlcResetLabel.Tag = "PlcResetLabelDQ0";
			this.PlcResetLabel.Text = "PLC reset";
			this.PlcResetLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// PlcSetLabel
			// 
			this.PlcSetLabel.AccessibleName = "PlcSetLabel";
			this.PlcSetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.PlcSetLabel.Location = new System.Drawing.Point(90, 282);
			this.PlcSetLabel.Name = "PlcSetLabel";
			this.PlcSetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.PlcSetLabel.Size = new System.Drawing.Size(78, 18);
			this.PlcSetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.PlcSetLabel.TabIndex = 31;
			this.PlcSetLabel.Tag = "PlcSetLabelDQ0";
			this.PlcSetLabel.Text = "PLC set";
			this.PlcSetLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// DoAxisLabel
			// 
			this.DoAxisLabel.AccessibleName = "DoAxisLabel";
			this.DoAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Multiline;
			this.DoAxisLabel.Location = new System.Drawing.Point(18, 282);
			this.DoAxisLabel.Name = "DoAxisLabel";
			this.DoAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.DoAxisLabel.Size = new System.Drawing.Size(30, 18);
			this.DoAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.DoAxisLabel.TabIndex = 34;
			this.DoAxisLabel.Tag = "DoAxisLabel";
			this.DoAxisLabel.Text = "DOx";
			this.DoAxisLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// OutputBehaviorImage
			// 
			this.OutputBehaviorImage.AccessibleName = "OutputBehaviorImage";
			this.OutputBehaviorImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.OutputBehaviorImage.Location = new System.Drawing.Point(18, 66);
			this.OutputBehaviorImage.Margin = new System.Windows.Forms.Padding(0);
			this.OutputBehaviorImage.Name = "OutputBehaviorImage";
			this.OutputBehaviorImage.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Normal;
			this.OutputBehaviorImage.Size = new System.Drawing.Size(450, 282);
			this.OutputBehaviorImage.TabIndex = 17;
			this.OutputBehaviorImage.TabStop = false;
			this.OutputBehaviorImage.Tag = "BehaviorDQ0Image";
			this.OutputBehaviorImage.UseVisualStyleBackColor = false;
			// 
			// ReferenceValue1_1Label
			// 
			this.ReferenceValue1_1Label.AccessibleName = "ReferenceValue1_1Label";
			this.ReferenceValue1_1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.ReferenceValue1_1Label.Location = new System.Drawing.Point(474, 114);
			this.ReferenceValue1_1Label.Name = "ReferenceValue1_1Label";
			this.ReferenceValue1_1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.ReferenceValue1_1Label.Size = new System.Drawing.Size(210, 18);
			this.ReferenceValue1_1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.ReferenceValue1_1Label.TabIndex = 29;
			this.ReferenceValue1_1Label.Tag = "Configuration.Values.Reference1_0?Label";
			this.ReferenceValue1_1Label.Text = "Reference value 1";
			this.ReferenceValue1_1Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.ReferenceValue1_1Label.Visible = false;
			// 
			// ReferenceValue0_1Label
			// 
			this.ReferenceValue0_1Label.AccessibleName = "ReferenceValue0_1Label";
			this.ReferenceValue0_1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.ReferenceValue0_1Label.Location = new System.Drawing.Point(474, 162);
			this.ReferenceValue0_1Label.Name = "ReferenceValue0_1Label";
			this.ReferenceValue0_1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.ReferenceValue0_1Label.Size = new System.Drawing.Size(210, 18);
			this.ReferenceValue0_1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.ReferenceValue0_1Label.TabIndex = 28;
			this.ReferenceValue0_1Label.Tag = "Configuration.Values.Reference0_0?Label";
			this.ReferenceValue0_1Label.Text = "Reference value 0";
			this.ReferenceValue0_1Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.ReferenceValue0_1Label.Visible = false;
			// 
			// ReferenceValue0_1
			// 
			this.ReferenceValue0_1.AccessibleName = "ReferenceValue0_1";
			this.ReferenceValue0_1.Location = new System.Drawing.Point(474, 186);
			this.ReferenceValue0_1.Name = "ReferenceValue0_1";
			this.ReferenceValue0_1.ShouldValidateValue = true;
			this.ReferenceValue0_1.Size = new System.Drawing.Size(138, 18);
			this.ReferenceValue0_1.TabIndex = 2;
			this.ReferenceValue0_1.Tag = "Configuration.Values.Reference0_0";
			this.ReferenceValue0_1.Text = "";
			this.ReferenceValue0_1.Visible = false;
			// 
			// ReferenceValueLabel
			// 
			this.ReferenceValueLabel.AccessibleName = "ReferenceValueLabel";
			this.ReferenceValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Singleline;
			this.ReferenceValueLabel.Location = new System.Drawing.Point(474, 138);
			this.ReferenceValueLabel.Name = "ReferenceValueLabel";
			this.ReferenceValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Normal;
			this.ReferenceValueLabel.Size = new System.Drawing.Size(210, 18);
			this.ReferenceValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
			this.ReferenceValueLabel.TabIndex = 30;
			this.ReferenceValueLabel.Tag = "Configuration.Values.Reference0?Label";
			this.ReferenceValueLabel.Text = "Reference value";
			this.ReferenceValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.ReferenceValueLabel.Visible = false;
			// 
			// ReferenceValue1_1
			// 
			this.ReferenceValue1_1.AccessibleName = "ReferenceValue1_1";
			this.ReferenceValue1_1.Location = new System.Drawing.Point(474, 138);
			this.ReferenceValue1_1.Name = "ReferenceValue1_1";
			this.ReferenceValue1_1.ShouldValidateValue = true;
			this.ReferenceValue1_1.Size = new System.Drawing.Size(138, 18);
			this.ReferenceValue1_1.TabIndex = 1;
			this.ReferenceValue1_1.Tag = "Configuration.Values.Reference1_0";
			this.ReferenceValue1_1.Text = "";
			this.ReferenceValue1_1.Visible = false;
			// 
			// BehaviorDQ0
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// ReSharper restore StringLiteralTypo
			this.Controls.Add(this.OutputBehaviorGroupBox);
			this.Name = "BehaviorDQ0";
			this.Size = new System.Drawing.Size(696, 480);
			this.OutputBehaviorGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PulseDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UpperLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue0_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReferenceValue1_1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
