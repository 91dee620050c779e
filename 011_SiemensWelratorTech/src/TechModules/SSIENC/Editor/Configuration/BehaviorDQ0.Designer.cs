namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    partial class BehaviorDQ0
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BehaviorDQ0));
            this.OutputBehaviorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.UseCounterValue = new Siemens.Automation.UI.Controls.RadioButton();
            this.UseMeasuredValue = new Siemens.Automation.UI.Controls.RadioButton();
            this.Hysteresis = new Siemens.Automation.UI.Controls.TextBox();
            this.PulseDuration = new Siemens.Automation.UI.Controls.TextBox();
            this.SubstituteValue = new Siemens.Automation.UI.Controls.ComboBox();
            this.CountingDirection = new Siemens.Automation.UI.Controls.ComboBox();
            this.SetOutput = new Siemens.Automation.UI.Controls.ComboBox();
            this.HysteresisLabel = new Siemens.Automation.UI.Controls.Label();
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
            this.ReferenceValue1_1 = new Siemens.Automation.UI.Controls.TextBox();
            this.ReferenceValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.OutputBehaviorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Hysteresis)).BeginInit();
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
            this.OutputBehaviorGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.OutputBehaviorGroupBox.Controls.Add(this.UseCounterValue);
            this.OutputBehaviorGroupBox.Controls.Add(this.UseMeasuredValue);
            this.OutputBehaviorGroupBox.Controls.Add(this.Hysteresis);
            this.OutputBehaviorGroupBox.Controls.Add(this.PulseDuration);
            this.OutputBehaviorGroupBox.Controls.Add(this.SubstituteValue);
            this.OutputBehaviorGroupBox.Controls.Add(this.CountingDirection);
            this.OutputBehaviorGroupBox.Controls.Add(this.SetOutput);
            this.OutputBehaviorGroupBox.Controls.Add(this.HysteresisLabel);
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
            this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValue1_1);
            this.OutputBehaviorGroupBox.Controls.Add(this.ReferenceValueLabel);
            this.OutputBehaviorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Title;
            this.OutputBehaviorGroupBox.Location = new System.Drawing.Point(12, 12);
            this.OutputBehaviorGroupBox.Name = "OutputBehaviorGroupBox";
            this.OutputBehaviorGroupBox.Size = new System.Drawing.Size(696, 564);
            this.OutputBehaviorGroupBox.TabIndex = 21;
            this.OutputBehaviorGroupBox.TabStop = false;
            this.OutputBehaviorGroupBox.Text = "Function of DQ x";
            // 
            // UseCounterValue
            // 
            this.UseCounterValue.AccessibleName = "UseCounterValue";
            this.UseCounterValue.AreaRectangle = new System.Drawing.Rectangle(0, 0, 372, 21);
            this.UseCounterValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.UseCounterValue.Location = new System.Drawing.Point(330, 378);
            this.UseCounterValue.Name = "UseCounterValue";
            this.UseCounterValue.ReadOnly = false;
            this.UseCounterValue.Size = new System.Drawing.Size(354, 21);
            this.UseCounterValue.TabIndex = 41;
            this.UseCounterValue.TabStop = true;
            this.UseCounterValue.Tag = "Configuration.OperatingMode##1";
            this.UseCounterValue.Text = "Use Position input value (SSI encoder value) for comparison";
            this.UseCounterValue.UseVisualStyleBackColor = true;
            // 
            // UseMeasuredValue
            // 
            this.UseMeasuredValue.AccessibleName = "UseMeasuredValue";
            this.UseMeasuredValue.AreaRectangle = new System.Drawing.Rectangle(0, 0, 372, 21);
            this.UseMeasuredValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.UseMeasuredValue.Location = new System.Drawing.Point(330, 402);
            this.UseMeasuredValue.Name = "UseMeasuredValue";
            this.UseMeasuredValue.ReadOnly = false;
            this.UseMeasuredValue.Size = new System.Drawing.Size(354, 21);
            this.UseMeasuredValue.TabIndex = 41;
            this.UseMeasuredValue.TabStop = true;
            this.UseMeasuredValue.Tag = "Configuration.OperatingMode##2";
            this.UseMeasuredValue.Text = "Use measured value as comparison";
            this.UseMeasuredValue.UseVisualStyleBackColor = true;
            // 
            // Hysteresis
            // 
            this.Hysteresis.AccessibleName = "Hysteresis";
            this.Hysteresis.Location = new System.Drawing.Point(330, 534);
            this.Hysteresis.Name = "Hysteresis";
            this.Hysteresis.ShouldValidateValue = true;
            this.Hysteresis.Size = new System.Drawing.Size(284, 18);
            this.Hysteresis.TabIndex = 6;
            this.Hysteresis.Tag = "Configuration.Hysteresis";
            this.Hysteresis.Text = "";
            // 
            // PulseDuration
            // 
            this.PulseDuration.AccessibleName = "PulseDuration";
            this.PulseDuration.Location = new System.Drawing.Point(330, 486);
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
            this.SubstituteValue.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoSize;
            this.SubstituteValue.DisplayContextMenu = true;
            this.SubstituteValue.FormattingEnabled = true;
            this.SubstituteValue.ImageList = null;
            this.SubstituteValue.ItemHeight = 12;
            this.SubstituteValue.Location = new System.Drawing.Point(330, 510);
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
            this.CountingDirection.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoSize;
            this.CountingDirection.DisplayContextMenu = true;
            this.CountingDirection.FormattingEnabled = true;
            this.CountingDirection.ImageList = null;
            this.CountingDirection.ItemHeight = 12;
            this.CountingDirection.Location = new System.Drawing.Point(330, 462);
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
            this.SetOutput.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoSize;
            this.SetOutput.DisplayContextMenu = true;
            this.SetOutput.FormattingEnabled = true;
            this.SetOutput.ImageList = null;
            this.SetOutput.ItemHeight = 12;
            this.SetOutput.Location = new System.Drawing.Point(330, 438);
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
            // HysteresisLabel
            // 
            this.HysteresisLabel.AccessibleName = "HysteresisLabel";
            this.HysteresisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.HysteresisLabel.Location = new System.Drawing.Point(18, 534);
            this.HysteresisLabel.Name = "HysteresisLabel";
            this.HysteresisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.HysteresisLabel.Size = new System.Drawing.Size(306, 18);
            this.HysteresisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.HysteresisLabel.TabIndex = 40;
            this.HysteresisLabel.Tag = "Configuration.Hysteresis?Label";
            this.HysteresisLabel.Text = "Hysteresis";
            this.HysteresisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SubstituteValueLabel
            // 
            this.SubstituteValueLabel.AccessibleName = "SubstituteValueLabel";
            this.SubstituteValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SubstituteValueLabel.Location = new System.Drawing.Point(18, 510);
            this.SubstituteValueLabel.Name = "SubstituteValueLabel";
            this.SubstituteValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SubstituteValueLabel.Size = new System.Drawing.Size(306, 18);
            this.SubstituteValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SubstituteValueLabel.TabIndex = 38;
            this.SubstituteValueLabel.Tag = "Configuration.BehaviorDQ0.SubstituteValDQ?Label";
            this.SubstituteValueLabel.Text = "Substitute value for DQ x";
            this.SubstituteValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PulseDurationLabel
            // 
            this.PulseDurationLabel.AccessibleName = "PulseDurationLabel";
            this.PulseDurationLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.PulseDurationLabel.Location = new System.Drawing.Point(18, 486);
            this.PulseDurationLabel.Name = "PulseDurationLabel";
            this.PulseDurationLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.PulseDurationLabel.Size = new System.Drawing.Size(306, 18);
            this.PulseDurationLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.PulseDurationLabel.TabIndex = 40;
            this.PulseDurationLabel.Tag = "Configuration.BehaviorDQ0.PulseDuration?Label";
            this.PulseDurationLabel.Text = "Pulse duration";
            this.PulseDurationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CountingDirectionLabel
            // 
            this.CountingDirectionLabel.AccessibleName = "CountingDirectionLabel";
            this.CountingDirectionLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.CountingDirectionLabel.Location = new System.Drawing.Point(18, 462);
            this.CountingDirectionLabel.Name = "CountingDirectionLabel";
            this.CountingDirectionLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.CountingDirectionLabel.Size = new System.Drawing.Size(306, 18);
            this.CountingDirectionLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CountingDirectionLabel.TabIndex = 38;
            this.CountingDirectionLabel.Tag = "Configuration.BehaviorDQ0.CountingDirection?Label";
            this.CountingDirectionLabel.Text = "Counting direction";
            this.CountingDirectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetOutputLabel
            // 
            this.SetOutputLabel.AccessibleName = "SetOutputLabel";
            this.SetOutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SetOutputLabel.Location = new System.Drawing.Point(18, 438);
            this.SetOutputLabel.Name = "SetOutputLabel";
            this.SetOutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SetOutputLabel.Size = new System.Drawing.Size(306, 18);
            this.SetOutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SetOutputLabel.TabIndex = 39;
            this.SetOutputLabel.Tag = "Configuration.BehaviorDQ0.SetOutput?Label";
            this.SetOutputLabel.Text = "Set output";
            this.SetOutputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SignalDurationLabel4
            // 
            this.SignalDurationLabel4.AccessibleName = "SignalDurationLabel4";
            this.SignalDurationLabel4.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SignalDurationLabel4.Location = new System.Drawing.Point(378, 354);
            this.SignalDurationLabel4.Name = "SignalDurationLabel4";
            this.SignalDurationLabel4.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SignalDurationLabel4.Size = new System.Drawing.Size(72, 18);
            this.SignalDurationLabel4.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SignalDurationLabel4.TabIndex = 37;
            this.SignalDurationLabel4.Tag = "PulseDurationSymbolDQ0CountingDown";
            this.SignalDurationLabel4.Text = "T";
            this.SignalDurationLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SignalDurationLabel3
            // 
            this.SignalDurationLabel3.AccessibleName = "SignalDurationLabel3";
            this.SignalDurationLabel3.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SignalDurationLabel3.Location = new System.Drawing.Point(234, 354);
            this.SignalDurationLabel3.Name = "SignalDurationLabel3";
            this.SignalDurationLabel3.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SignalDurationLabel3.Size = new System.Drawing.Size(72, 18);
            this.SignalDurationLabel3.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SignalDurationLabel3.TabIndex = 33;
            this.SignalDurationLabel3.Tag = "PulseDurationSymbolDQ0CountingDown";
            this.SignalDurationLabel3.Text = "T";
            this.SignalDurationLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SignalDurationLabel2
            // 
            this.SignalDurationLabel2.AccessibleName = "SignalDurationLabel2";
            this.SignalDurationLabel2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SignalDurationLabel2.Location = new System.Drawing.Point(162, 354);
            this.SignalDurationLabel2.Name = "SignalDurationLabel2";
            this.SignalDurationLabel2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SignalDurationLabel2.Size = new System.Drawing.Size(48, 18);
            this.SignalDurationLabel2.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SignalDurationLabel2.TabIndex = 35;
            this.SignalDurationLabel2.Tag = "PulseDurationSymbolDQ0CountingUp";
            this.SignalDurationLabel2.Text = "T";
            this.SignalDurationLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SignalDurationLabel1
            // 
            this.SignalDurationLabel1.AccessibleName = "SignalDurationLabel1";
            this.SignalDurationLabel1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.SignalDurationLabel1.Location = new System.Drawing.Point(18, 354);
            this.SignalDurationLabel1.Name = "SignalDurationLabel1";
            this.SignalDurationLabel1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SignalDurationLabel1.Size = new System.Drawing.Size(48, 18);
            this.SignalDurationLabel1.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SignalDurationLabel1.TabIndex = 36;
            this.SignalDurationLabel1.Tag = "PulseDurationSymbolDQ0CountingUp";
            this.SignalDurationLabel1.Text = "T";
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
            this.ReferenceValue.Tag = "Configuration.Values.Reference0_Switch";
            this.ReferenceValue.Text = "";
            this.ReferenceValue.Visible = false;
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.AccessibleName = "LowerLimitLabel";
            this.LowerLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.LowerLimitLabel.Location = new System.Drawing.Point(474, 210);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.LowerLimitLabel.Size = new System.Drawing.Size(210, 18);
            this.LowerLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.LowerLimitLabel.TabIndex = 25;
            this.LowerLimitLabel.Tag = "Configuration.Values.LowerCountingLimit?Label";
            this.LowerLimitLabel.Text = "Lower limit";
            this.LowerLimitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.UpperLimitLabel.Location = new System.Drawing.Point(474, 66);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.UpperLimitLabel.Size = new System.Drawing.Size(210, 18);
            this.UpperLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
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
            this.TimeAxisLabel2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.TimeAxisLabel2.Location = new System.Drawing.Point(450, 330);
            this.TimeAxisLabel2.Name = "TimeAxisLabel2";
            this.TimeAxisLabel2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.TimeAxisLabel2.Size = new System.Drawing.Size(18, 18);
            this.TimeAxisLabel2.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.TimeAxisLabel2.TabIndex = 19;
            this.TimeAxisLabel2.Tag = "TimeAxisLabel2";
            this.TimeAxisLabel2.Text = "t";
            // 
            // TimeAxisLabel1
            // 
            this.TimeAxisLabel1.AccessibleName = "TimeAxisLabel1";
            this.TimeAxisLabel1.BackColor = System.Drawing.Color.Transparent;
            this.TimeAxisLabel1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.TimeAxisLabel1.Location = new System.Drawing.Point(450, 258);
            this.TimeAxisLabel1.Name = "TimeAxisLabel1";
            this.TimeAxisLabel1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.TimeAxisLabel1.Size = new System.Drawing.Size(18, 18);
            this.TimeAxisLabel1.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.TimeAxisLabel1.TabIndex = 20;
            this.TimeAxisLabel1.Tag = "TimeAxisLabel1";
            this.TimeAxisLabel1.Text = "t";
            // 
            // ValueAxisLabel
            // 
            this.ValueAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.ValueAxisLabel.Location = new System.Drawing.Point(18, 42);
            this.ValueAxisLabel.Name = "ValueAxisLabel";
            this.ValueAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.ValueAxisLabel.Size = new System.Drawing.Size(312, 18);
            this.ValueAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ValueAxisLabel.TabIndex = 18;
            this.ValueAxisLabel.Tag = "ValueAxisLabel";
            this.ValueAxisLabel.Text = "ValueAxisLabel";
            this.ValueAxisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PlcResetLabel
            // 
            this.PlcResetLabel.AccessibleName = "PlcResetLabel";
            this.PlcResetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.PlcResetLabel.Location = new System.Drawing.Point(264, 282);
            this.PlcResetLabel.Name = "PlcResetLabel";
            this.PlcResetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.PlcResetLabel.Size = new System.Drawing.Size(108, 18);
            this.PlcResetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.PlcResetLabel.TabIndex = 32;
            this.PlcResetLabel.Tag = "PlcResetLabelDQ0";
            this.PlcResetLabel.Text = "PLC reset";
            this.PlcResetLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // PlcSetLabel
            // 
            this.PlcSetLabel.AccessibleName = "PlcSetLabel";
            this.PlcSetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.PlcSetLabel.Location = new System.Drawing.Point(96, 282);
            this.PlcSetLabel.Name = "PlcSetLabel";
            this.PlcSetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.PlcSetLabel.Size = new System.Drawing.Size(78, 18);
            this.PlcSetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.PlcSetLabel.TabIndex = 31;
            this.PlcSetLabel.Tag = "PlcSetLabelDQ0";
            this.PlcSetLabel.Text = "PLC set";
            this.PlcSetLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // DoAxisLabel
            // 
            this.DoAxisLabel.AccessibleName = "DoAxisLabel";
            this.DoAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.MultiLine;
            this.DoAxisLabel.Location = new System.Drawing.Point(18, 282);
            this.DoAxisLabel.Name = "DoAxisLabel";
            this.DoAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.DoAxisLabel.Size = new System.Drawing.Size(30, 18);
            this.DoAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.DoAxisLabel.TabIndex = 34;
            this.DoAxisLabel.Tag = "DoAxisLabel";
            this.DoAxisLabel.Text = "DOx";
            this.DoAxisLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // OutputBehaviorImage
            // 
            this.OutputBehaviorImage.AccessibleName = "OutputBehaviorImage";
            this.OutputBehaviorImage.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.OutputBehaviorImage.ButtonMode = false;
            this.OutputBehaviorImage.CanDrawFocusLine = false;
            this.OutputBehaviorImage.CausesValidation = false;
            this.OutputBehaviorImage.Location = new System.Drawing.Point(18, 66);
            this.OutputBehaviorImage.Margin = new System.Windows.Forms.Padding(0);
            this.OutputBehaviorImage.Name = "OutputBehaviorImage";
            this.OutputBehaviorImage.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.None;
            this.OutputBehaviorImage.Size = new System.Drawing.Size(450, 282);
            this.OutputBehaviorImage.TabIndex = 17;
            this.OutputBehaviorImage.TabStop = false;
            this.OutputBehaviorImage.Tag = "BehaviorDQ0Image";
            this.OutputBehaviorImage.UseVisualStyleBackColor = false;
            // 
            // ReferenceValue1_1Label
            // 
            this.ReferenceValue1_1Label.AccessibleName = "ReferenceValue1_1Label";
            this.ReferenceValue1_1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.ReferenceValue1_1Label.Location = new System.Drawing.Point(474, 114);
            this.ReferenceValue1_1Label.Name = "ReferenceValue1_1Label";
            this.ReferenceValue1_1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.ReferenceValue1_1Label.Size = new System.Drawing.Size(210, 18);
            this.ReferenceValue1_1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ReferenceValue1_1Label.TabIndex = 29;
            this.ReferenceValue1_1Label.Tag = "Configuration.Values.Reference1_0?Label";
            this.ReferenceValue1_1Label.Text = "Reference value 1";
            this.ReferenceValue1_1Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ReferenceValue1_1Label.Visible = false;
            // 
            // ReferenceValue0_1Label
            // 
            this.ReferenceValue0_1Label.AccessibleName = "ReferenceValue0_1Label";
            this.ReferenceValue0_1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.ReferenceValue0_1Label.Location = new System.Drawing.Point(474, 162);
            this.ReferenceValue0_1Label.Name = "ReferenceValue0_1Label";
            this.ReferenceValue0_1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.ReferenceValue0_1Label.Size = new System.Drawing.Size(210, 18);
            this.ReferenceValue0_1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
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
            this.ReferenceValue0_1.Tag = "Configuration.Values.Reference0_0_Switch";
            this.ReferenceValue0_1.Text = "";
            this.ReferenceValue0_1.Visible = false;
            // 
            // ReferenceValue1_1
            // 
            this.ReferenceValue1_1.AccessibleName = "ReferenceValue1_1";
            this.ReferenceValue1_1.Location = new System.Drawing.Point(474, 138);
            this.ReferenceValue1_1.Name = "ReferenceValue1_1";
            this.ReferenceValue1_1.ShouldValidateValue = true;
            this.ReferenceValue1_1.Size = new System.Drawing.Size(138, 18);
            this.ReferenceValue1_1.TabIndex = 1;
            this.ReferenceValue1_1.Tag = "Configuration.Values.Reference1_0_Switch";
            this.ReferenceValue1_1.Text = "";
            this.ReferenceValue1_1.Visible = false;
            // 
            // ReferenceValueLabel
            // 
            this.ReferenceValueLabel.AccessibleName = "ReferenceValueLabel";
            this.ReferenceValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.ReferenceValueLabel.Location = new System.Drawing.Point(474, 138);
            this.ReferenceValueLabel.Name = "ReferenceValueLabel";
            this.ReferenceValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.ReferenceValueLabel.Size = new System.Drawing.Size(210, 18);
            this.ReferenceValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ReferenceValueLabel.TabIndex = 30;
            this.ReferenceValueLabel.Tag = "Configuration.Values.Reference0?Label";
            this.ReferenceValueLabel.Text = "Reference value";
            this.ReferenceValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ReferenceValueLabel.Visible = false;
            // 
            // BehaviorDQ0
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.OutputBehaviorGroupBox);
            this.Name = "BehaviorDQ0";
            this.Size = new System.Drawing.Size(724, 592);
            this.OutputBehaviorGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Hysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PulseDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReferenceValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReferenceValue0_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReferenceValue1_1)).EndInit();
            this.ResumeLayout(false);
        }

        private Siemens.Automation.UI.Controls.GroupBox OutputBehaviorGroupBox;
        private Siemens.Automation.UI.Controls.TextBox PulseDuration;
        private Siemens.Automation.UI.Controls.ComboBox CountingDirection;
        private Siemens.Automation.UI.Controls.ComboBox SetOutput;
        private Siemens.Automation.UI.Controls.Label PulseDurationLabel;
        private Siemens.Automation.UI.Controls.Label CountingDirectionLabel;
        private Siemens.Automation.UI.Controls.Label SetOutputLabel;
        private Siemens.Automation.UI.Controls.Label SignalDurationLabel4;
        private Siemens.Automation.UI.Controls.Label SignalDurationLabel3;
        private Siemens.Automation.UI.Controls.Label SignalDurationLabel2;
        private Siemens.Automation.UI.Controls.Label SignalDurationLabel1;
        private Siemens.Automation.UI.Controls.TextBox ReferenceValue;
        private Siemens.Automation.UI.Controls.TextBox ReferenceValue1_1;
        private Siemens.Automation.UI.Controls.Label LowerLimitLabel;
        private Siemens.Automation.UI.Controls.Label UpperLimitLabel;
        private Siemens.Automation.UI.Controls.TextBox LowerLimit;
        private Siemens.Automation.UI.Controls.TextBox UpperLimit;
        private Siemens.Automation.UI.Controls.Label TimeAxisLabel2;
        private Siemens.Automation.UI.Controls.Label TimeAxisLabel1;
        private Siemens.Automation.UI.Controls.Label ValueAxisLabel;
        private Siemens.Automation.UI.Controls.Label ReferenceValueLabel;
        private Siemens.Automation.UI.Controls.Label PlcResetLabel;
        private Siemens.Automation.UI.Controls.Label PlcSetLabel;
        private Siemens.Automation.UI.Controls.Label DoAxisLabel;
        private Siemens.Automation.UI.Controls.GraphicsContainer OutputBehaviorImage;
        private Siemens.Automation.UI.Controls.ComboBox SubstituteValue;
        private Siemens.Automation.UI.Controls.Label SubstituteValueLabel;
        private Siemens.Automation.UI.Controls.RadioButton UseMeasuredValue;
        private Siemens.Automation.UI.Controls.TextBox Hysteresis;
        private Siemens.Automation.UI.Controls.Label HysteresisLabel;
        private Siemens.Automation.UI.Controls.RadioButton UseCounterValue;
        private Siemens.Automation.UI.Controls.Label ReferenceValue1_1Label;
        private Siemens.Automation.UI.Controls.Label ReferenceValue0_1Label;
        private Siemens.Automation.UI.Controls.TextBox ReferenceValue0_1;
    }
}
