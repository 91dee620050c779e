/*
 * A Windows Forms user control that lays out a diagnostics status page in two framed group boxes.
 * The upper box shows the technological object's error LED, error ID and a multiline error text.
 * The lower box shows LED indicators for counter feedback signals and text boxes for the position,
 * captured and measured values. Every child control is created and placed in InitializeComponent,
 * and each starts with an iState of 0 or empty text. The indicator Tags carry dotted paths such as
 * "InputData.FeedbackSignals.Capture".
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.Multiuser;
using Siemens.Welrator.Tech.TechModules.UserControls;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Diagnostics
{
    /// <summary>
    /// Summary description for StatusControl.
    /// </summary>
    public class StatusControl : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Placed at (12,186), just below the 168-pixel-high upper box at (12,12), which leaves a
        /// 6-pixel gap (12+168=180). It owns every feedback LED, value box and the hint label.
        /// </summary>
        private Siemens.Automation.UI.Controls.GroupBox HardwareModuleDiagnostic;
        private Siemens.Automation.UI.Controls.GroupBox TechnologicalObjectDiagnostic;
        /// <summary>
        /// Uses LED_Bool, like the three hardware error LEDs, while the STS_ and Event_ indicators
        /// use LED_Status.
        /// </summary>
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Error;
        private Siemens.Automation.UI.Controls.Label ErrorIDLabel;
        private Siemens.Automation.UI.Controls.TextBox ErrorID;
        private Siemens.Automation.UI.Controls.Label ErrorTextLabel;
        private Siemens.Automation.UI.Controls.TextBox ErrorText;
        private Siemens.Automation.UI.Controls.Label HardwareModuleDiagnosticHint;
        /// <summary>
        /// The error LEDs form the left column at x=18, with rows at y=84, 108 and 132, each 24
        /// pixels apart.
        /// </summary>
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText LPlusError;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText EncoderError;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText LError;
        /// <summary>
        /// STS_ LEDs fill the middle column at x=240 and Event_ LEDs the right column at x=462,
        /// using the same 24-pixel row pitch.
        /// </summary>
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_CNT;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_DIR;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_CMP0;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_CMP1;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_DI0;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_DI1;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_ZERO;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_DQ0;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_CAP;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_DQ1;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText STS_M_INTERVAL;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_OVLW;
        private Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText Event_UFLW;
        /// <summary>
        /// The value boxes sit at x=240 with their labels at x=18. Their rows run Position 258,
        /// Captured 282 and Measured 306, which matches tab order 1, 2, 3.
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox MeasuredValue;
        private Siemens.Automation.UI.Controls.Label PositionValueLabel;
        private Siemens.Automation.UI.Controls.TextBox CapturedValue;
        private Siemens.Automation.UI.Controls.Label CapturedValueLabel;
        private Siemens.Automation.UI.Controls.TextBox PositionValue;
        private Siemens.Automation.UI.Controls.Label MeasuredValueLabel;

        /// <summary>
        /// Construktor of class StatusControl
        /// </summary>
        public StatusControl()
        {
            // Sets every child's properties between BeginInit/SuspendLayout and
            // EndInit/ResumeLayout, so layout runs once at the end.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // Only an explicit Dispose call releases the managed components; the finalizer path
            // skips them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the control's own handle and its child controls, including
            // both group boxes.
            base.Dispose (disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Error = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.ErrorIDLabel = new Siemens.Automation.UI.Controls.Label();
            this.ErrorID = new Siemens.Automation.UI.Controls.TextBox();
            this.ErrorText = new Siemens.Automation.UI.Controls.TextBox();
            this.ErrorTextLabel = new Siemens.Automation.UI.Controls.Label();
            this.HardwareModuleDiagnosticHint = new Siemens.Automation.UI.Controls.Label();
            this.MeasuredValue = new Siemens.Automation.UI.Controls.TextBox();
            this.PositionValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.CapturedValue = new Siemens.Automation.UI.Controls.TextBox();
            this.CapturedValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.PositionValue = new Siemens.Automation.UI.Controls.TextBox();
            this.MeasuredValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.Event_CAP = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_ZERO = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_M_INTERVAL = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_OVLW = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_UFLW = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DQ0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DQ1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DIR = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DI1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_CMP1 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_CNT = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.Event_CMP0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.STS_DI0 = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.LError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.EncoderError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.LPlusError = new Siemens.Welrator.Tech.TechModules.UserControls.LEDWithText();
            this.HardwareModuleDiagnostic = new Siemens.Automation.UI.Controls.GroupBox();
            this.TechnologicalObjectDiagnostic = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuredValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionValue)).BeginInit();
            this.HardwareModuleDiagnostic.SuspendLayout();
            this.TechnologicalObjectDiagnostic.SuspendLayout();
            this.SuspendLayout();
            // 
            // Error
            // 
            this.Error.AccessibleName = "Error";
            this.Error.iState = 0;
            this.Error.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Error.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Bool;
            this.Error.Location = new System.Drawing.Point(150, 42);
            this.Error.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Error.MinimumSize = new System.Drawing.Size(18, 18);
            this.Error.MultiLanguageText = null;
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
            this.ErrorIDLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.ErrorIDLabel.Location = new System.Drawing.Point(18, 66);
            this.ErrorIDLabel.Name = "ErrorIDLabel";
            this.ErrorIDLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.ErrorIDLabel.Size = new System.Drawing.Size(126, 18);
            this.ErrorIDLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.ErrorIDLabel.TabIndex = 3;
            this.ErrorIDLabel.Tag = "ErrorID?Label";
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
            // ErrorText
            // 
            this.ErrorText.AccessibleName = "ErrorText";
            this.ErrorText.Location = new System.Drawing.Point(150, 90);
            this.ErrorText.Multiline = true;
            this.ErrorText.Name = "ErrorText";
            this.ErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorText.ShouldValidateValue = false;
            this.ErrorText.Size = new System.Drawing.Size(594, 66);
            this.ErrorText.TabIndex = 0;
            this.ErrorText.TabStop = false;
            this.ErrorText.Tag = "ErrorText";
            this.ErrorText.Text = "";
            // 
            // ErrorTextLabel
            // 
            this.ErrorTextLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.ZeroLine;
            this.ErrorTextLabel.Location = new System.Drawing.Point(18, 90);
            this.ErrorTextLabel.Name = "ErrorTextLabel";
            this.ErrorTextLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.ErrorTextLabel.Size = new System.Drawing.Size(126, 30);
            this.ErrorTextLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.ErrorTextLabel.TabIndex = 2;
            this.ErrorTextLabel.Tag = "ErrorText?Label";
            this.ErrorTextLabel.Text = "Error description label:";
            this.ErrorTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MeasuredValue
            // 
            this.MeasuredValue.AccessibleName = "MeasuredValue";
            this.MeasuredValue.Location = new System.Drawing.Point(240, 306);
            this.MeasuredValue.Name = "MeasuredValue";
            this.MeasuredValue.ShouldValidateValue = true;
            this.MeasuredValue.Size = new System.Drawing.Size(198, 18);
            this.MeasuredValue.TabIndex = 3;
            this.MeasuredValue.Tag = "MeasuredValue";
            this.MeasuredValue.Text = "";
            // 
            // PositionValueLabel
            // 
            this.PositionValueLabel.AccessibleName = "PositionValueLabel";
            this.PositionValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.PositionValueLabel.Location = new System.Drawing.Point(18, 258);
            this.PositionValueLabel.Name = "PositionValueLabel";
            this.PositionValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.PositionValueLabel.Size = new System.Drawing.Size(216, 18);
            this.PositionValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.PositionValueLabel.TabIndex = 23;
            this.PositionValueLabel.Tag = "PositionValue?Label";
            this.PositionValueLabel.Text = "Position Value label";
            this.PositionValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CapturedValue
            // 
            this.CapturedValue.AccessibleName = "CapturedValue";
            this.CapturedValue.Location = new System.Drawing.Point(240, 282);
            this.CapturedValue.Name = "CapturedValue";
            this.CapturedValue.ShouldValidateValue = true;
            this.CapturedValue.Size = new System.Drawing.Size(198, 18);
            this.CapturedValue.TabIndex = 2;
            this.CapturedValue.Tag = "CapturedValue";
            this.CapturedValue.Text = "";
            // 
            // CapturedValueLabel
            // 
            this.CapturedValueLabel.AccessibleName = "CapturedValueLabel";
            this.CapturedValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.CapturedValueLabel.Location = new System.Drawing.Point(18, 282);
            this.CapturedValueLabel.Name = "CapturedValueLabel";
            this.CapturedValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.CapturedValueLabel.Size = new System.Drawing.Size(216, 18);
            this.CapturedValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.CapturedValueLabel.TabIndex = 23;
            this.CapturedValueLabel.Tag = "CapturedValue?Label";
            this.CapturedValueLabel.Text = "Captured Value label";
            this.CapturedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PositionValue
            // 
            this.PositionValue.AccessibleName = "PositionValue";
            this.PositionValue.Location = new System.Drawing.Point(240, 258);
            this.PositionValue.Name = "PositionValue";
            this.PositionValue.ShouldValidateValue = true;
            this.PositionValue.Size = new System.Drawing.Size(198, 18);
            this.PositionValue.TabIndex = 1;
            this.PositionValue.Tag = "PositionValue";
            this.PositionValue.Text = "";
            // 
            // MeasuredValueLabel
            // 
            this.MeasuredValueLabel.AccessibleName = "MeasuredValueLabel";
            this.MeasuredValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.MeasuredValueLabel.Location = new System.Drawing.Point(18, 306);
            this.MeasuredValueLabel.Name = "MeasuredValueLabel";
            this.MeasuredValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.MeasuredValueLabel.Size = new System.Drawing.Size(216, 18);
            this.MeasuredValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.MeasuredValueLabel.TabIndex = 23;
            this.MeasuredValueLabel.Tag = "MeasuredValue?Label";
            this.MeasuredValueLabel.Text = "Measured Value label";
            this.MeasuredValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Event_CAP
            // 
            this.Event_CAP.AccessibleName = "Event_CAP";
            this.Event_CAP.iState = 0;
            this.Event_CAP.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Event_CAP.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_CAP.Location = new System.Drawing.Point(462, 132);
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
            this.Event_ZERO.iState = 0;
            this.Event_ZERO.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Event_ZERO.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_ZERO.Location = new System.Drawing.Point(462, 156);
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
            // STS_M_INTERVAL
            // 
            this.STS_M_INTERVAL.AccessibleName = "STS_M_INTERVAL";
            this.STS_M_INTERVAL.iState = 0;
            this.STS_M_INTERVAL.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_M_INTERVAL.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.STS_M_INTERVAL.Location = new System.Drawing.Point(240, 228);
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
            // Event_OVLW
            // 
            this.Event_OVLW.AccessibleName = "Event_OVLW";
            this.Event_OVLW.Enabled = true;
            this.Event_OVLW.iState = 0;
            this.Event_OVLW.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_OVLW.Location = new System.Drawing.Point(462, 180);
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
            // Event_UFLW
            // 
            this.Event_UFLW.AccessibleName = "Event_UFLW";
            this.Event_UFLW.Enabled = true;
            this.Event_UFLW.iState = 0;
            this.Event_UFLW.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_UFLW.Location = new System.Drawing.Point(462, 204);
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
            // STS_DQ0
            // 
            this.STS_DQ0.AccessibleName = "STS_DQ0";
            this.STS_DQ0.iState = 0;
            this.STS_DQ0.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_DQ0.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.STS_DQ0.Location = new System.Drawing.Point(240, 180);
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
            // STS_DQ1
            // 
            this.STS_DQ1.AccessibleName = "STS_DQ1";
            this.STS_DQ1.iState = 0;
            this.STS_DQ1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_DQ1.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.STS_DQ1.Location = new System.Drawing.Point(240, 204);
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
            this.STS_DIR.iState = 0;
            this.STS_DIR.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_DIR.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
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
            this.STS_DI1.iState = 0;
            this.STS_DI1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_DI1.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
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
            this.Event_CMP1.iState = 0;
            this.Event_CMP1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Event_CMP1.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_CMP1.Location = new System.Drawing.Point(462, 108);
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
            // STS_CNT
            // 
            this.STS_CNT.AccessibleName = "STS_CNT";
            this.STS_CNT.iState = 0;
            this.STS_CNT.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_CNT.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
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
            this.Event_CMP0.iState = 0;
            this.Event_CMP0.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Event_CMP0.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
            this.Event_CMP0.Location = new System.Drawing.Point(462, 84);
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
            // STS_DI0
            // 
            this.STS_DI0.AccessibleName = "STS_DI0";
            this.STS_DI0.iState = 0;
            this.STS_DI0.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.STS_DI0.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Status;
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
            this.LError.iState = 0;
            this.LError.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.LError.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Bool;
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
            // EncoderError
            // 
            this.EncoderError.AccessibleName = "EncoderError";
            this.EncoderError.iState = 0;
            this.EncoderError.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.EncoderError.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Bool;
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
            this.LPlusError.iState = 0;
            this.LPlusError.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.LPlusError.LEDType = Siemens.Automation.UI.Controls.LED_Types.LED_Bool;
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
            // HardwareModuleDiagnostic
            // 
            this.HardwareModuleDiagnostic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HardwareModuleDiagnostic.Controls.Add(this.MeasuredValueLabel);
            this.HardwareModuleDiagnostic.Controls.Add(this.CapturedValueLabel);
            this.HardwareModuleDiagnostic.Controls.Add(this.PositionValueLabel);
            this.HardwareModuleDiagnostic.Controls.Add(this.PositionValue);
            this.HardwareModuleDiagnostic.Controls.Add(this.CapturedValue);
            this.HardwareModuleDiagnostic.Controls.Add(this.MeasuredValue);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_CAP);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_ZERO);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_M_INTERVAL);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_OVLW);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_UFLW);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_DQ0);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_DQ1);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_DIR);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_DI1);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_CMP1);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_CNT);
            this.HardwareModuleDiagnostic.Controls.Add(this.Event_CMP0);
            this.HardwareModuleDiagnostic.Controls.Add(this.STS_DI0);
            this.HardwareModuleDiagnostic.Controls.Add(this.LError);
            this.HardwareModuleDiagnostic.Controls.Add(this.EncoderError);
            this.HardwareModuleDiagnostic.Controls.Add(this.LPlusError);
            this.HardwareModuleDiagnostic.Controls.Add(this.HardwareModuleDiagnosticHint);
            this.HardwareModuleDiagnostic.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Rectangle;
            this.HardwareModuleDiagnostic.Location = new System.Drawing.Point(12, 186);
            this.HardwareModuleDiagnostic.Name = "HardwareModuleDiagnostic";
            this.HardwareModuleDiagnostic.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_Hardware_Module", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource));
            this.HardwareModuleDiagnostic.Size = new System.Drawing.Size(756, 336);
            this.HardwareModuleDiagnostic.TabIndex = 1;
            this.HardwareModuleDiagnostic.TabStop = false;
            // 
            // ErrorTextLabel
            // 
            this.ErrorTextLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.ZeroLine;
            // 
            // HardwareModuleDiagnosticHint
            // 
            this.HardwareModuleDiagnosticHint.Location = new System.Drawing.Point(18, 30);
            this.HardwareModuleDiagnosticHint.Name = "HardwareModuleDiagnosticHint";
            this.HardwareModuleDiagnosticHint.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
            this.HardwareModuleDiagnosticHint.Size = new System.Drawing.Size(634, 30);
            this.HardwareModuleDiagnosticHint.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoEllipsis;
            this.HardwareModuleDiagnosticHint.TabIndex = 2;
            this.HardwareModuleDiagnosticHint.Tag = "HardwareModuleDiagnosticHint";
            this.HardwareModuleDiagnosticHint.Text = "HardwareModuleDiagnosticHint text";
            this.HardwareModuleDiagnosticHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TechnologicalObjectDiagnostic
            // 
            this.TechnologicalObjectDiagnostic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.TechnologicalObjectDiagnostic.Controls.Add(this.Error);
            this.TechnologicalObjectDiagnostic.Controls.Add(this.ErrorIDLabel);
            this.TechnologicalObjectDiagnostic.Controls.Add(this.ErrorID);
            this.TechnologicalObjectDiagnostic.Controls.Add(this.ErrorTextLabel);
            this.TechnologicalObjectDiagnostic.Controls.Add(this.ErrorText);
            this.TechnologicalObjectDiagnostic.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Rectangle;
            this.TechnologicalObjectDiagnostic.Location = new System.Drawing.Point(12, 12);
            this.TechnologicalObjectDiagnostic.Name = "TechnologicalObjectDiagnostic";
            this.TechnologicalObjectDiagnostic.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_Technological_Object", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource));
            this.TechnologicalObjectDiagnostic.Size = new System.Drawing.Size(756, 168);
            this.TechnologicalObjectDiagnostic.TabIndex = 0;
            this.TechnologicalObjectDiagnostic.TabStop = false;
            // 
            // StatusControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.Controls.Add(this.TechnologicalObjectDiagnostic);
            this.Controls.Add(this.HardwareModuleDiagnostic);
            this.Name = "StatusControl";
            this.Size = new System.Drawing.Size(810, 552);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuredValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionValue)).EndInit();
            this.HardwareModuleDiagnostic.ResumeLayout(false);
            this.TechnologicalObjectDiagnostic.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
