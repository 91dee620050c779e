namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    partial class DiagnosticsStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Generated Designer Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Error = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            ErrorIDLabel = new Siemens.Automation.UI.Controls.Label();
            ErrorID = new Siemens.Automation.UI.Controls.TextBox();
            ErrorText = new Siemens.Automation.UI.Controls.TextBox();
            ErrorTextLabel = new Siemens.Automation.UI.Controls.Label();
            HardwareModuleDiagnosticHint = new Siemens.Automation.UI.Controls.Label();
            MeasuredValue = new Siemens.Automation.UI.Controls.TextBox();
            CountValueLabel = new Siemens.Automation.UI.Controls.Label();
            CapturedValue = new Siemens.Automation.UI.Controls.TextBox();
            CapturedValueLabel = new Siemens.Automation.UI.Controls.Label();
            CountValue = new Siemens.Automation.UI.Controls.TextBox();
            MeasuredValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.Event_CAP = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_ZERO = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_OVLW = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_M_INTERVAL = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DQ0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DI2 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_SYNC = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DQ1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DIR = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DI1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_CMP1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_UFLW = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_CNT = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_CMP0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.CommActive = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DI0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.LError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_GATE = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.EncoderError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.LPlusError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            HardwareModuleDiagnostic = new Siemens.Automation.UI.Controls.GroupBox();
            TechnologicalObjectDiagnostic = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(ErrorID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ErrorText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MeasuredValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CapturedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CountValue)).BeginInit();
            this.SuspendLayout();
            // 
            // MeasuredValue
            // 
            this.MeasuredValue.AccessibleName = "MeasuredValue";
            this.MeasuredValue.Name = "MeasuredValue";
            this.MeasuredValue.ShouldValidateValue = true;
            this.MeasuredValue.Size = new System.Drawing.Size(198, 18);
            this.MeasuredValue.Location = new System.Drawing.Point(240, 330);
            this.MeasuredValue.TabIndex = 3;
            this.MeasuredValue.Tag = "MeasuredValue";
            this.MeasuredValue.Text = "";
            // 
            // CountValueLabel
            // 
            this.CountValueLabel.AccessibleName = "CountValueLabel";
            CountValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.CountValueLabel.Location = new System.Drawing.Point(18, 282);
            this.CountValueLabel.Name = "CountValueLabel";
            this.CountValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.CountValueLabel.Size = new System.Drawing.Size(216, 18);
            this.CountValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.CountValueLabel.TabIndex = 23;
            this.CountValueLabel.Tag = "CountValue?Label";
            this.CountValueLabel.Text = "Count Value label";
            this.CountValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CapturedValue
            // 
            this.CapturedValue.AccessibleName = "CapturedValue";
            this.CapturedValue.Name = "CapturedValue";
            this.CapturedValue.ShouldValidateValue = true;
            this.CapturedValue.Size = new System.Drawing.Size(198, 18);
            this.CapturedValue.Location = new System.Drawing.Point(240, 306);
            this.CapturedValue.TabIndex = 2;
            this.CapturedValue.Tag = "CapturedValue";
            this.CapturedValue.Text = "";
            // 
            // CapturedValueLabel
            // 
            this.CapturedValueLabel.AccessibleName = "CapturedValueLabel";
            CapturedValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.CapturedValueLabel.Location = new System.Drawing.Point(18, 306);
            this.CapturedValueLabel.Name = "CapturedValueLabel";
            this.CapturedValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.CapturedValueLabel.Size = new System.Drawing.Size(216, 18);
            this.CapturedValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.CapturedValueLabel.TabIndex = 23;
            this.CapturedValueLabel.Tag = "CapturedValue?Label";
            this.CapturedValueLabel.Text = "Captured Value label";
            this.CapturedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CountValue
            // 
            this.CountValue.AccessibleName = "CountValue";
            this.CountValue.Name = "CountValue";
            this.CountValue.ShouldValidateValue = true;
            this.CountValue.Size = new System.Drawing.Size(198, 18);
            this.CountValue.Location = new System.Drawing.Point(240, 282);
            this.CountValue.TabIndex = 1;
            this.CountValue.Tag = "CountValue";
            this.CountValue.Text = "";
            // 
            // MeasuredValueLabel
            // 
            this.MeasuredValueLabel.AccessibleName = "MeasuredValueLabel";
            MeasuredValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.MeasuredValueLabel.Location = new System.Drawing.Point(18, 330);
            this.MeasuredValueLabel.Name = "MeasuredValueLabel";
            this.MeasuredValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.MeasuredValueLabel.Size = new System.Drawing.Size(216, 18);
            this.MeasuredValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.MeasuredValueLabel.TabIndex = 23;
            this.MeasuredValueLabel.Tag = "MeasuredValue?Label";
            this.MeasuredValueLabel.Text = "Measured Value label";
            this.MeasuredValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Event_CAP
            // 
            this.Event_CAP.AccessibleName = "Event_CAP";
            this.Event_CAP.Enabled = true;
            this.Event_CAP.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_CAP.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_CAP.Location = new System.Drawing.Point(462, 180);
            this.Event_CAP.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_CAP.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_CAP.MultiLanguageText = null;
            this.Event_CAP.Name = "Event_CAP";
            this.Event_CAP.ScrollBarCustomizer = null;
            this.Event_CAP.Size = new System.Drawing.Size(288, 18);
            this.Event_CAP.TabIndex = 0;
            this.Event_CAP.TabStop = false;
            this.Event_CAP.Tag = "InputData.FeedbackSignals.Capture";
            this.Event_CAP.ToolTipRequired = true;
            // 
            // Event_ZERO
            // 
            this.Event_ZERO.AccessibleName = "Event_ZERO";
            this.Event_ZERO.Enabled = true;
            this.Event_ZERO.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_ZERO.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_ZERO.Location = new System.Drawing.Point(462, 204);
            this.Event_ZERO.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_ZERO.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_ZERO.MultiLanguageText = null;
            this.Event_ZERO.Name = "Event_ZERO";
            this.Event_ZERO.ScrollBarCustomizer = null;
            this.Event_ZERO.Size = new System.Drawing.Size(288, 18);
            this.Event_ZERO.TabIndex = 0;
            this.Event_ZERO.TabStop = false;
            this.Event_ZERO.Tag = "InputData.FeedbackSignals.ZeroCrossing";
            this.Event_ZERO.ToolTipRequired = true;
            // 
            // Event_OVLW
            // 
            this.Event_OVLW.AccessibleName = "Event_OVLW";
            this.Event_OVLW.Enabled = true;
            this.Event_OVLW.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_OVLW.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_OVLW.Location = new System.Drawing.Point(462, 228);
            this.Event_OVLW.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_OVLW.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_OVLW.MultiLanguageText = null;
            this.Event_OVLW.Name = "Event_OVLW";
            this.Event_OVLW.ScrollBarCustomizer = null;
            this.Event_OVLW.Size = new System.Drawing.Size(288, 18);
            this.Event_OVLW.TabIndex = 0;
            this.Event_OVLW.TabStop = false;
            this.Event_OVLW.Tag = "InputData.FeedbackSignals.Overflow";
            this.Event_OVLW.ToolTipRequired = true;
            // 
            // STS_M_INTERVAL
            // 
            this.STS_M_INTERVAL.AccessibleName = "STS_M_INTERVAL";
            this.STS_M_INTERVAL.Enabled = true;
            this.STS_M_INTERVAL.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_M_INTERVAL.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_M_INTERVAL.Location = new System.Drawing.Point(240, 252);
            this.STS_M_INTERVAL.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_M_INTERVAL.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_M_INTERVAL.MultiLanguageText = null;
            this.STS_M_INTERVAL.Name = "STS_M_INTERVAL";
            this.STS_M_INTERVAL.ScrollBarCustomizer = null;
            this.STS_M_INTERVAL.Size = new System.Drawing.Size(198, 18);
            this.STS_M_INTERVAL.TabIndex = 0;
            this.STS_M_INTERVAL.TabStop = false;
            this.STS_M_INTERVAL.Tag = "InputData.FeedbackSignals.Measurement";
            this.STS_M_INTERVAL.ToolTipRequired = true;
            // 
            // STS_DQ0
            // 
            this.STS_DQ0.AccessibleName = "STS_DQ0";
            this.STS_DQ0.Enabled = true;
            this.STS_DQ0.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DQ0.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DQ0.Location = new System.Drawing.Point(240, 204);
            this.STS_DQ0.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DQ0.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DQ0.MultiLanguageText = null;
            this.STS_DQ0.Name = "STS_DQ0";
            this.STS_DQ0.ScrollBarCustomizer = null;
            this.STS_DQ0.Size = new System.Drawing.Size(198, 18);
            this.STS_DQ0.TabIndex = 0;
            this.STS_DQ0.TabStop = false;
            this.STS_DQ0.Tag = "InputData.FeedbackSignals.DQ0";
            this.STS_DQ0.ToolTipRequired = true;
            // 
            // STS_DI2
            // 
            this.STS_DI2.AccessibleName = "STS_DI2";
            this.STS_DI2.Enabled = true;
            this.STS_DI2.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DI2.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DI2.Location = new System.Drawing.Point(240, 180);
            this.STS_DI2.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DI2.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DI2.MultiLanguageText = null;
            this.STS_DI2.Name = "STS_DI2";
            this.STS_DI2.ScrollBarCustomizer = null;
            this.STS_DI2.Size = new System.Drawing.Size(198, 18);
            this.STS_DI2.TabIndex = 0;
            this.STS_DI2.TabStop = false;
            this.STS_DI2.Tag = "InputData.FeedbackSignals.DI2";
            this.STS_DI2.ToolTipRequired = true;
            // 
            // Event_SYNC
            // 
            this.Event_SYNC.AccessibleName = "Event_SYNC";
            this.Event_SYNC.Enabled = true;
            this.Event_SYNC.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_SYNC.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_SYNC.Location = new System.Drawing.Point(462, 156);
            this.Event_SYNC.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_SYNC.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_SYNC.MultiLanguageText = null;
            this.Event_SYNC.Name = "Event_SYNC";
            this.Event_SYNC.ScrollBarCustomizer = null;
            this.Event_SYNC.Size = new System.Drawing.Size(288, 18);
            this.Event_SYNC.TabIndex = 0;
            this.Event_SYNC.TabStop = false;
            this.Event_SYNC.Tag = "InputData.FeedbackSignals.Sync";
            this.Event_SYNC.ToolTipRequired = true;
            // 
            // STS_DQ1
            // 
            this.STS_DQ1.AccessibleName = "STS_DQ1";
            this.STS_DQ1.Enabled = true;
            this.STS_DQ1.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DQ1.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DQ1.Location = new System.Drawing.Point(240, 228);
            this.STS_DQ1.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DQ1.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DQ1.MultiLanguageText = null;
            this.STS_DQ1.Name = "STS_DQ1";
            this.STS_DQ1.ScrollBarCustomizer = null;
            this.STS_DQ1.Size = new System.Drawing.Size(198, 18);
            this.STS_DQ1.TabIndex = 0;
            this.STS_DQ1.TabStop = false;
            this.STS_DQ1.Tag = "InputData.FeedbackSignals.DQ1";
            this.STS_DQ1.ToolTipRequired = true;
            // 
            // STS_DIR
            // 
            this.STS_DIR.AccessibleName = "STS_DIR";
            this.STS_DIR.Enabled = true;
            this.STS_DIR.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DIR.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DIR.Location = new System.Drawing.Point(240, 108);
            this.STS_DIR.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DIR.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DIR.MultiLanguageText = null;
            this.STS_DIR.Name = "STS_DIR";
            this.STS_DIR.ScrollBarCustomizer = null;
            this.STS_DIR.Size = new System.Drawing.Size(198, 18);
            this.STS_DIR.TabIndex = 0;
            this.STS_DIR.TabStop = false;
            this.STS_DIR.Tag = "InputData.FeedbackSignals.Direction";
            this.STS_DIR.ToolTipRequired = true;
            // 
            // STS_DI1
            // 
            this.STS_DI1.AccessibleName = "STS_DI1";
            this.STS_DI1.Enabled = true;
            this.STS_DI1.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DI1.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DI1.Location = new System.Drawing.Point(240, 156);
            this.STS_DI1.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DI1.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DI1.MultiLanguageText = null;
            this.STS_DI1.Name = "STS_DI1";
            this.STS_DI1.ScrollBarCustomizer = null;
            this.STS_DI1.Size = new System.Drawing.Size(198, 18);
            this.STS_DI1.TabIndex = 0;
            this.STS_DI1.TabStop = false;
            this.STS_DI1.Tag = "InputData.FeedbackSignals.DI1";
            this.STS_DI1.ToolTipRequired = true;
            // 
            // Event_CMP1
            // 
            this.Event_CMP1.AccessibleName = "Event_CMP1";
            this.Event_CMP1.Enabled = true;
            this.Event_CMP1.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_CMP1.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_CMP1.Location = new System.Drawing.Point(462, 132);
            this.Event_CMP1.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_CMP1.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_CMP1.MultiLanguageText = null;
            this.Event_CMP1.Name = "Event_CMP1";
            this.Event_CMP1.ScrollBarCustomizer = null;
            this.Event_CMP1.Size = new System.Drawing.Size(288, 18);
            this.Event_CMP1.TabIndex = 0;
            this.Event_CMP1.TabStop = false;
            this.Event_CMP1.Tag = "InputData.FeedbackSignals.Compare1";
            this.Event_CMP1.ToolTipRequired = true;
            // 
            // Event_UFLW
            // 
            this.Event_UFLW.AccessibleName = "Event_UFLW";
            this.Event_UFLW.Enabled = true;
            this.Event_UFLW.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_UFLW.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_UFLW.Location = new System.Drawing.Point(462, 252);
            this.Event_UFLW.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_UFLW.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_UFLW.MultiLanguageText = null;
            this.Event_UFLW.Name = "Event_UFLW";
            this.Event_UFLW.ScrollBarCustomizer = null;
            this.Event_UFLW.Size = new System.Drawing.Size(288, 18);
            this.Event_UFLW.TabIndex = 0;
            this.Event_UFLW.TabStop = false;
            this.Event_UFLW.Tag = "InputData.FeedbackSignals.Underflow";
            this.Event_UFLW.ToolTipRequired = true;
            // 
            // STS_CNT
            // 
            this.STS_CNT.AccessibleName = "STS_CNT";
            this.STS_CNT.Enabled = true;
            this.STS_CNT.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_CNT.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_CNT.Location = new System.Drawing.Point(240, 84);
            this.STS_CNT.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_CNT.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_CNT.MultiLanguageText = null;
            this.STS_CNT.Name = "STS_CNT";
            this.STS_CNT.ScrollBarCustomizer = null;
            this.STS_CNT.Size = new System.Drawing.Size(198, 18);
            this.STS_CNT.TabIndex = 0;
            this.STS_CNT.TabStop = false;
            this.STS_CNT.Tag = "InputData.FeedbackSignals.Counting";
            this.STS_CNT.ToolTipRequired = true;
            // 
            // Event_CMP0
            // 
            this.Event_CMP0.AccessibleName = "Event_CMP0";
            this.Event_CMP0.Enabled = true;
            this.Event_CMP0.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Event_CMP0.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.Event_CMP0.Location = new System.Drawing.Point(462, 108);
            this.Event_CMP0.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Event_CMP0.MinimumSize = new System.Drawing.Size(18, 18);
            this.Event_CMP0.MultiLanguageText = null;
            this.Event_CMP0.Name = "Event_CMP0";
            this.Event_CMP0.ScrollBarCustomizer = null;
            this.Event_CMP0.Size = new System.Drawing.Size(288, 18);
            this.Event_CMP0.TabIndex = 0;
            this.Event_CMP0.TabStop = false;
            this.Event_CMP0.Tag = "InputData.FeedbackSignals.Compare0";
            this.Event_CMP0.ToolTipRequired = true;
            // 
            // CommActive
            // 
            this.CommActive.AccessibleName = "CommActive";
            this.CommActive.Enabled = true;
            this.CommActive.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.CommActive.LEDType = Siemens.Automation.UI.Controls.LED_Types.Info;
            this.CommActive.Location = new System.Drawing.Point(18, 180);
            this.CommActive.MaximumSize = new System.Drawing.Size(65535, 18);
            this.CommActive.MinimumSize = new System.Drawing.Size(18, 18);
            this.CommActive.MultiLanguageText = null;
            this.CommActive.Name = "CommActive";
            this.CommActive.ScrollBarCustomizer = null;
            this.CommActive.Size = new System.Drawing.Size(198, 18);
            this.CommActive.TabIndex = 0;
            this.CommActive.TabStop = false;
            this.CommActive.Tag = "InputData.FeedbackSignals.CommActive";
            this.CommActive.ToolTipRequired = true;
            // 
            // STS_DI0
            // 
            this.STS_DI0.AccessibleName = "STS_DI0";
            this.STS_DI0.Enabled = true;
            this.STS_DI0.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_DI0.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_DI0.Location = new System.Drawing.Point(240, 132);
            this.STS_DI0.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_DI0.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_DI0.MultiLanguageText = null;
            this.STS_DI0.Name = "STS_DI0";
            this.STS_DI0.ScrollBarCustomizer = null;
            this.STS_DI0.Size = new System.Drawing.Size(198, 18);
            this.STS_DI0.TabIndex = 0;
            this.STS_DI0.TabStop = false;
            this.STS_DI0.Tag = "InputData.FeedbackSignals.DI0";
            this.STS_DI0.ToolTipRequired = true;
            // 
            // LError
            // 
            this.LError.AccessibleName = "LError";
            this.LError.Enabled = true;
            this.LError.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.LError.LEDType = Siemens.Automation.UI.Controls.LED_Types.Diagnostics;
            this.LError.Location = new System.Drawing.Point(18, 132);
            this.LError.MaximumSize = new System.Drawing.Size(65535, 18);
            this.LError.MinimumSize = new System.Drawing.Size(18, 18);
            this.LError.MultiLanguageText = null;
            this.LError.Name = "LError";
            this.LError.ScrollBarCustomizer = null;
            this.LError.Size = new System.Drawing.Size(198, 18);
            this.LError.TabIndex = 0;
            this.LError.TabStop = false;
            this.LError.Tag = "InputData.FeedbackSignals.LError";
            this.LError.ToolTipRequired = true;
            // 
            // STS_GATE
            // 
            this.STS_GATE.AccessibleName = "STS_GATE";
            this.STS_GATE.Enabled = true;
            this.STS_GATE.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.STS_GATE.LEDType = Siemens.Automation.UI.Controls.LED_Types.Status;
            this.STS_GATE.Location = new System.Drawing.Point(462, 84);
            this.STS_GATE.MaximumSize = new System.Drawing.Size(65535, 18);
            this.STS_GATE.MinimumSize = new System.Drawing.Size(18, 18);
            this.STS_GATE.MultiLanguageText = null;
            this.STS_GATE.Name = "STS_GATE";
            this.STS_GATE.ScrollBarCustomizer = null;
            this.STS_GATE.Size = new System.Drawing.Size(288, 18);
            this.STS_GATE.TabIndex = 0;
            this.STS_GATE.TabStop = false;
            this.STS_GATE.Tag = "InputData.FeedbackSignals.Gate";
            this.STS_GATE.ToolTipRequired = true;
            // 
            // EncoderError
            // 
            this.EncoderError.AccessibleName = "EncoderError";
            this.EncoderError.Enabled = true;
            this.EncoderError.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.EncoderError.LEDType = Siemens.Automation.UI.Controls.LED_Types.Diagnostics;
            this.EncoderError.Location = new System.Drawing.Point(18, 108);
            this.EncoderError.MaximumSize = new System.Drawing.Size(65535, 18);
            this.EncoderError.MinimumSize = new System.Drawing.Size(18, 18);
            this.EncoderError.MultiLanguageText = null;
            this.EncoderError.Name = "EncoderError";
            this.EncoderError.ScrollBarCustomizer = null;
            this.EncoderError.Size = new System.Drawing.Size(198, 18);
            this.EncoderError.TabIndex = 0;
            this.EncoderError.TabStop = false;
            this.EncoderError.Tag = "InputData.FeedbackSignals.EncError";
            this.EncoderError.ToolTipRequired = true;
            // 
            // LPlusError
            // 
            this.LPlusError.AccessibleName = "LPlusError";
            this.LPlusError.Enabled = true;
            this.LPlusError.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.LPlusError.LEDType = Siemens.Automation.UI.Controls.LED_Types.Diagnostics;
            this.LPlusError.Location = new System.Drawing.Point(18, 84);
            this.LPlusError.MaximumSize = new System.Drawing.Size(65535, 18);
            this.LPlusError.MinimumSize = new System.Drawing.Size(18, 18);
            this.LPlusError.MultiLanguageText = null;
            this.LPlusError.Name = "LPlusError";
            this.LPlusError.ScrollBarCustomizer = null;
            this.LPlusError.Size = new System.Drawing.Size(210, 18);
            this.LPlusError.TabIndex = 0;
            this.LPlusError.TabStop = false;
            this.LPlusError.Tag = "InputData.FeedbackSignals.LpError";
            this.LPlusError.ToolTipRequired = true;
            // 
            // Error
            // 
            this.Error.AccessibleName = "Error";
            this.Error.Enabled = true;
            this.Error.iState = Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText.enumStatus.NotActive;
            this.Error.LEDType = Siemens.Automation.UI.Controls.LED_Types.Diagnostics;
            this.Error.Location = new System.Drawing.Point(150, 42);
            this.Error.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Error.MinimumSize = new System.Drawing.Size(18, 18);
            this.Error.Name = "Error";
            this.Error.ScrollBarCustomizer = null;
            this.Error.Size = new System.Drawing.Size(216, 18);
            this.Error.TabIndex = 0;
            this.Error.TabStop = false;
            this.Error.Tag = "Error";
            this.Error.ToolTipRequired = true;
            // 
            // ErrorIDLabel
            // 
            this.ErrorIDLabel.AccessibleName = "ErrorIDLabel";
            ErrorIDLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.ErrorIDLabel.Location = new System.Drawing.Point(18, 66);
            this.ErrorIDLabel.Name = "ErrorIDLabel";
            this.ErrorIDLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.ErrorIDLabel.Size = new System.Drawing.Size(126, 18);
            this.ErrorIDLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.ErrorIDLabel.TabIndex = 3;
            this.ErrorIDLabel.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_Label_With_Colon", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource), new object[] {
        new Siemens.Automation.Basics.MultiLanguageString("Text_ErrorID", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource))});
            this.ErrorIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ErrorID
            // 
            this.ErrorID.AccessibleName = "ErrorID";
            this.ErrorID.Location = new System.Drawing.Point(150, 66);
            this.ErrorID.Name = "ErrorID";
            this.ErrorID.ShouldValidateValue = true;
            this.ErrorID.Size = new System.Drawing.Size(114, 18);
            this.ErrorID.TabIndex = 53;
            this.ErrorID.Tag = "ErrorID";
            this.ErrorID.Text = "";
            // 
            // ErrorTextLabel
            // 
            ErrorTextLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Zero;
            this.ErrorTextLabel.Location = new System.Drawing.Point(18, 90);
            this.ErrorTextLabel.Name = "ErrorTextLabel";
            this.ErrorTextLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.ErrorTextLabel.Size = new System.Drawing.Size(126, 30);
            this.ErrorTextLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.ErrorTextLabel.TabIndex = 2;
            this.ErrorTextLabel.Tag = "ErrorText?Label";
            this.ErrorTextLabel.Text = "Error description label:";
            this.ErrorTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ErrorText
            // 
            ErrorText.AccessibleName = "ErrorText";
            ErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorText.Location = new System.Drawing.Point(150, 90);
            ErrorText.Multiline = true;
            this.ErrorText.Name = "ErrorText";
            this.ErrorText.ShouldValidateValue = true;
            this.ErrorText.Size = new System.Drawing.Size(594, 66);
            this.ErrorText.TabIndex = 0;
            this.ErrorText.TabStop = false;
            this.ErrorText.Tag = "ErrorText";
            this.ErrorText.Text = "";
            // 
            // HardwareModuleDiagnosticHint
            // 
            ErrorTextLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Zero;
            this.HardwareModuleDiagnosticHint.Location = new System.Drawing.Point(18, 30);
            this.HardwareModuleDiagnosticHint.Name = "HardwareModuleDiagnosticHint";
            this.HardwareModuleDiagnosticHint.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.HardwareModuleDiagnosticHint.Size = new System.Drawing.Size(634, 30);
            this.HardwareModuleDiagnosticHint.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.HardwareModuleDiagnosticHint.TabIndex = 2;
            this.HardwareModuleDiagnosticHint.Tag = "HardwareModuleDiagnosticHint";
            this.HardwareModuleDiagnosticHint.Text = "HardwareModuleDiagnosticHint text";
            this.HardwareModuleDiagnosticHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TechnologicalObjectDiagnostic
            // 
            TechnologicalObjectDiagnostic.Name = "TechnologicalObjectDiagnostic";
            TechnologicalObjectDiagnostic.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_Technological_Object", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource));
            TechnologicalObjectDiagnostic.Location = new System.Drawing.Point(12, 12);
            TechnologicalObjectDiagnostic.Size = new System.Drawing.Size(756, 168);
            TechnologicalObjectDiagnostic.Controls.Add(this.Error);
            TechnologicalObjectDiagnostic.Controls.Add(this.ErrorIDLabel);
            TechnologicalObjectDiagnostic.Controls.Add(this.ErrorID);
            TechnologicalObjectDiagnostic.Controls.Add(this.ErrorTextLabel);
            TechnologicalObjectDiagnostic.Controls.Add(this.ErrorText);
            // 
            // HardwareModuleDiagnostic
            // 
            HardwareModuleDiagnostic.Name = "HardwareModuleDiagnostic";
            HardwareModuleDiagnostic.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_Hardware_Module", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource));
            HardwareModuleDiagnostic.Location = new System.Drawing.Point(12, 186);
            HardwareModuleDiagnostic.Size = new System.Drawing.Size(756, 360);
            HardwareModuleDiagnostic.Controls.Add(this.HardwareModuleDiagnosticHint);
            HardwareModuleDiagnostic.Controls.Add(this.MeasuredValueLabel);
            HardwareModuleDiagnostic.Controls.Add(this.CapturedValueLabel);
            HardwareModuleDiagnostic.Controls.Add(this.CountValueLabel);
            HardwareModuleDiagnostic.Controls.Add(this.CountValue);
            HardwareModuleDiagnostic.Controls.Add(this.CapturedValue);
            HardwareModuleDiagnostic.Controls.Add(this.MeasuredValue);
            HardwareModuleDiagnostic.Controls.Add(this.Event_CAP);
            HardwareModuleDiagnostic.Controls.Add(this.Event_ZERO);
            HardwareModuleDiagnostic.Controls.Add(this.Event_OVLW);
            HardwareModuleDiagnostic.Controls.Add(this.STS_M_INTERVAL);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DQ0);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DI2);
            HardwareModuleDiagnostic.Controls.Add(this.Event_SYNC);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DQ1);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DIR);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DI1);
            HardwareModuleDiagnostic.Controls.Add(this.Event_CMP1);
            HardwareModuleDiagnostic.Controls.Add(this.Event_UFLW);
            HardwareModuleDiagnostic.Controls.Add(this.STS_CNT);
            HardwareModuleDiagnostic.Controls.Add(this.Event_CMP0);
            HardwareModuleDiagnostic.Controls.Add(this.STS_DI0);
            HardwareModuleDiagnostic.Controls.Add(this.LError);
            HardwareModuleDiagnostic.Controls.Add(this.STS_GATE);
            HardwareModuleDiagnostic.Controls.Add(this.EncoderError);
            HardwareModuleDiagnostic.Controls.Add(this.LPlusError);
            // 
            // DiagnosticsStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.Controls.Add(TechnologicalObjectDiagnostic);
            this.Controls.Add(HardwareModuleDiagnostic);
            this.Name = "DiagnosticsStatus";
            this.Size = new System.Drawing.Size(810, 576);
            ((System.ComponentModel.ISupportInitialize)(ErrorID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ErrorText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MeasuredValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CapturedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CountValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private Automation.UI.Controls.GroupBox HardwareModuleDiagnostic;
        private Automation.UI.Controls.GroupBox TechnologicalObjectDiagnostic;
        private UserControls.LEDWithText Error;
        private Automation.UI.Controls.Label ErrorIDLabel;
        private Automation.UI.Controls.TextBox ErrorID;
        private Automation.UI.Controls.TextBox ErrorText;
        private Automation.UI.Controls.Label ErrorTextLabel;
        private Automation.UI.Controls.Label HardwareModuleDiagnosticHint;
        private UserControls.LEDWithText LPlusError;
        private UserControls.LEDWithText EncoderError;
        private UserControls.LEDWithText LError;
        private UserControls.LEDWithText STS_GATE;
        private UserControls.LEDWithText STS_CNT;
        private UserControls.LEDWithText STS_DIR;
        private UserControls.LEDWithText Event_CMP0;
        private UserControls.LEDWithText Event_CMP1;
        private UserControls.LEDWithText Event_OVLW;
        private UserControls.LEDWithText CommActive;
        private UserControls.LEDWithText STS_DI0;
        private UserControls.LEDWithText Event_UFLW;
        private UserControls.LEDWithText STS_DI1;
        private UserControls.LEDWithText Event_SYNC;
        private UserControls.LEDWithText STS_DI2;
        private UserControls.LEDWithText Event_ZERO;
        private UserControls.LEDWithText STS_DQ0;
        private UserControls.LEDWithText Event_CAP;
        private UserControls.LEDWithText STS_DQ1;
        private UserControls.LEDWithText STS_M_INTERVAL;
        private Automation.UI.Controls.TextBox MeasuredValue;
        private Automation.UI.Controls.Label CountValueLabel;
        private Automation.UI.Controls.TextBox CapturedValue;
        private Automation.UI.Controls.Label CapturedValueLabel;
        private Automation.UI.Controls.TextBox CountValue;
        private Automation.UI.Controls.Label MeasuredValueLabel;
    }
}
