/*
 * Builds a scrolling settings panel for a PID controller block. Five flat grey group boxes are
 * stacked vertically and hold labelled text boxes and two check boxes: sample time, gain, setpoint
 * factor, reset time, init value, derivative time, derivative factor, time lag and control zone.
 * Each input and its label share a Tag name such as "GAIN?Configuration", with the label adding
 * "?Label". The constructor builds the controls and then overwrites their captions with localized
 * text.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
    using System.ComponentModel;
    using System.Drawing;
    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.PIDClassic.Resources;

    public class Controller : UserControl
    {
        private IContainer components;
        private GroupBox GeneralGroupBox;
        private GroupBox ProportionalActionGroupBox;
        private GroupBox IntegralActionGroupBox;
        private GroupBox DerivativeActionGroupBox;
        private GroupBox ControlZoneGroupBox;
        private CheckBox InitializationCheckBox;
        private TextBox ProportionalGainTextBox;
        private TextBox SampleTimeTextBox;
        private Label ProportionalGainLabel;
        private Label SampleTimeLabel;
        private TextBox FactorForSetpointChangeTextBox;
        private Label FactorForSetpointChangeLabel;
        private TextBox ResetTimeTextBox;
        private TextBox InitValueTextBox;
        private Label ResetTimeLabel;
        private Label InitValueLabel;
        private TextBox TimeLagTextBox;
        private TextBox DerivativeFactorTextBox;
        private Label TimeLagLabel;
        private TextBox DerivativeTimeTextBox;
        private Label DerivativeFactorLabel;
        private Label DerivativeTimeLabel;
        private TextBox WidthTextBox;
        private Label WidthLabel;
        private CheckBox EnableCheckBox;

        public Controller()
        {
            this.InitializeComponent();
            // This call must follow InitializeComponent, because the fields are null until then
            // and the localized captions replace the English Text that InitializeComponent sets.
            this.Localize();
        }

        private void Localize()
        {
            // Only the group boxes and check boxes are localized; the labels keep their fixed
            // English Text. Each resource key equals the control's Name.
            this.GeneralGroupBox.MultiLanguageText = new MultiLanguageString("GeneralGroupBox", typeof(TContCPConfigurationController));
            this.ProportionalActionGroupBox.MultiLanguageText = new MultiLanguageString("ProportionalActionGroupBox", typeof(TContCPConfigurationController));
            this.IntegralActionGroupBox.MultiLanguageText = new MultiLanguageString("IntegralActionGroupBox", typeof(TContCPConfigurationController));
            this.InitializationCheckBox.MultiLanguageText = new MultiLanguageString("InitializationCheckBox", typeof(TContCPConfigurationController));
            this.DerivativeActionGroupBox.MultiLanguageText = new MultiLanguageString("DerivativeActionGroupBox", typeof(TContCPConfigurationController));
            this.ControlZoneGroupBox.MultiLanguageText = new MultiLanguageString("ControlZoneGroupBox", typeof(TContCPConfigurationController));
            this.EnableCheckBox.MultiLanguageText = new MultiLanguageString("EnableCheckBox", typeof(TContCPConfigurationController));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit at x=1 with width 0xc5, so they end at 0xc6, and inputs at x=0xcc start 6
        /// pixels to their right. Group boxes stack at y=12, 120, 192, 312 and 432. The last one
        /// ends at 432+84=516, which fits inside the 0x214 (532) high control.
        /// </summary>
        private void InitializeComponent()
        {
            this.GeneralGroupBox = new GroupBox();
            this.ProportionalGainTextBox = new TextBox();
            this.SampleTimeTextBox = new TextBox();
            this.ProportionalGainLabel = new Label();
            this.SampleTimeLabel = new Label();
            this.ProportionalActionGroupBox = new GroupBox();
            this.FactorForSetpointChangeTextBox = new TextBox();
            this.FactorForSetpointChangeLabel = new Label();
            this.IntegralActionGroupBox = new GroupBox();
            this.ResetTimeTextBox = new TextBox();
            this.InitValueTextBox = new TextBox();
            this.ResetTimeLabel = new Label();
            this.InitValueLabel = new Label();
            this.InitializationCheckBox = new CheckBox();
            this.DerivativeActionGroupBox = new GroupBox();
            this.TimeLagTextBox = new TextBox();
            this.DerivativeFactorTextBox = new TextBox();
            this.TimeLagLabel = new Label();
            this.DerivativeTimeTextBox = new TextBox();
            this.DerivativeFactorLabel = new Label();
            this.DerivativeTimeLabel = new Label();
            this.ControlZoneGroupBox = new GroupBox();
            this.WidthTextBox = new TextBox();
            this.WidthLabel = new Label();
            this.EnableCheckBox = new CheckBox();
            this.GeneralGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.ProportionalGainTextBox)).BeginInit();
            ((ISupportInitialize)(this.SampleTimeTextBox)).BeginInit();
            this.ProportionalActionGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.FactorForSetpointChangeTextBox)).BeginInit();
            this.IntegralActionGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.ResetTimeTextBox)).BeginInit();
            ((ISupportInitialize)(this.InitValueTextBox)).BeginInit();
            this.DerivativeActionGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.TimeLagTextBox)).BeginInit();
            ((ISupportInitialize)(this.DerivativeFactorTextBox)).BeginInit();
            ((ISupportInitialize)(this.DerivativeTimeTextBox)).BeginInit();
            this.ControlZoneGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.WidthTextBox)).BeginInit();
            base.SuspendLayout();

            this.GeneralGroupBox.BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            this.GeneralGroupBox.Controls.Add(this.ProportionalGainTextBox);
            this.GeneralGroupBox.Controls.Add(this.SampleTimeTextBox);
            this.GeneralGroupBox.Controls.Add(this.ProportionalGainLabel);
            this.GeneralGroupBox.Controls.Add(this.SampleTimeLabel);
            this.GeneralGroupBox.GroupBoxStyle = GroupBoxStyles.Flat;
            this.GeneralGroupBox.LineColor = this.GeneralGroupBox.BackColor;
            this.GeneralGroupBox.Location = new Point(12, 12);
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.Size = new Size(0x1f8, 0x60);
            this.GeneralGroupBox.TabIndex = 0;
            this.GeneralGroupBox.TabStop = false;
            this.GeneralGroupBox.Text = "General";

            this.ProportionalGainTextBox.Location = new Point(0xcc, 0x42);
            this.ProportionalGainTextBox.Name = "ProportionalGainTextBox";
            this.ProportionalGainTextBox.ShouldValidateValue = true;
            this.ProportionalGainTextBox.Size = new Size(0x102, 0x12);
            this.ProportionalGainTextBox.TabIndex = 3;
            this.ProportionalGainTextBox.Tag = "GAIN?Configuration";
            this.ProportionalGainTextBox.Text = "";

            this.SampleTimeTextBox.Location = new Point(0xcc, 0x2a);
            this.SampleTimeTextBox.Name = "SampleTimeTextBox";
            this.SampleTimeTextBox.ShouldValidateValue = true;
            this.SampleTimeTextBox.Size = new Size(0x102, 0x12);
            this.SampleTimeTextBox.TabIndex = 1;
            this.SampleTimeTextBox.Tag = "CYCLE?Configuration";
            this.SampleTimeTextBox.Text = "";

            this.ProportionalGainLabel.LabelLines = LabelLine.Line2;
            this.ProportionalGainLabel.Location = new Point(1, 0x42);
            this.ProportionalGainLabel.Name = "ProportionalGainLabel";
            this.ProportionalGainLabel.SchemaType = SchemaType.Text;
            this.ProportionalGainLabel.Size = new Size(0xc5, 0x12);
            this.ProportionalGainLabel.Style = LabelStyle.Flat;
            this.ProportionalGainLabel.TabIndex = 2;
            this.ProportionalGainLabel.Tag = "GAIN?Configuration?Label";
            this.ProportionalGainLabel.Text = "Proportional gain:";
            this.ProportionalGainLabel.TextAlign = ContentAlignment.MiddleRight;

            this.SampleTimeLabel.LabelLines = LabelLine.Line2;
            this.SampleTimeLabel.Location = new Point(1, 0x1b);
            this.SampleTimeLabel.Name = "SampleTimeLabel";
            this.SampleTimeLabel.SchemaType = SchemaType.Text;
            this.SampleTimeLabel.Size = new Size(0xc5, 30);
            this.SampleTimeLabel.Style = LabelStyle.Flat;
            this.SampleTimeLabel.TabIndex = 0;
            this.SampleTimeLabel.Tag = "CYCLE?Configuration?Label";
            this.SampleTimeLabel.Text = "Sample time:";
            this.SampleTimeLabel.TextAlign = ContentAlignment.BottomRight;

            this.ProportionalActionGroupBox.BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            this.ProportionalActionGroupBox.Controls.Add(this.FactorForSetpointChangeTextBox);
            this.ProportionalActionGroupBox.Controls.Add(this.FactorForSetpointChangeLabel);
            this.ProportionalActionGroupBox.GroupBoxStyle = GroupBoxStyles.Flat;
            this.ProportionalActionGroupBox.LineColor = this.ProportionalActionGroupBox.BackColor;
            this.ProportionalActionGroupBox.Location = new Point(12, 120);
            this.ProportionalActionGroupBox.Name = "ProportionalActionGroupBox";
            this.ProportionalActionGroupBox.Size = new Size(0x1f8, 60);
            this.ProportionalActionGroupBox.TabIndex = 1;
            this.ProportionalActionGroupBox.TabStop = false;
            this.ProportionalActionGroupBox.Text = "Proportional action";

            this.FactorForSetpointChangeTextBox.Location = new Point(0xcc, 30);
            this.FactorForSetpointChangeTextBox.Name = "FactorForSetpointChangeTextBox";
            this.FactorForSetpointChangeTextBox.ShouldValidateValue = true;
            this.FactorForSetpointChangeTextBox.Size = new Size(0x102, 0x12);
            this.FactorForSetpointChangeTextBox.TabIndex = 1;
            this.FactorForSetpointChangeTextBox.Tag = "PFAC_SP?Configuration";
            this.FactorForSetpointChangeTextBox.Text = "";

            this.FactorForSetpointChangeLabel.LabelLines = LabelLine.Line2;
            this.FactorForSetpointChangeLabel.Location = new Point(1, 30);
            this.FactorForSetpointChangeLabel.Name = "FactorForSetpointChangeLabel";
            this.FactorForSetpointChangeLabel.SchemaType = SchemaType.Text;
            this.FactorForSetpointChangeLabel.Size = new Size(0xc5, 0x12);
            this.FactorForSetpointChangeLabel.Style = LabelStyle.Flat;
            this.FactorForSetpointChangeLabel.TabIndex = 0;
            this.FactorForSetpointChangeLabel.Tag = "PFAC_SP?Configuration?Label";
            this.FactorForSetpointChangeLabel.Text = "Factor for setpoint change:";
            this.FactorForSetpointChangeLabel.TextAlign = ContentAlignment.MiddleRight;

            this.IntegralActionGroupBox.BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            this.IntegralActionGroupBox.Controls.Add(this.ResetTimeTextBox);
            this.IntegralActionGroupBox.Controls.Add(this.InitValueTextBox);
            this.IntegralActionGroupBox.Controls.Add(this.ResetTimeLabel);
            this.IntegralActionGroupBox.Controls.Add(this.InitValueLabel);
            this.IntegralActionGroupBox.Controls.Add(this.InitializationCheckBox);
            this.IntegralActionGroupBox.GroupBoxStyle = GroupBoxStyles.Flat;
            this.IntegralActionGroupBox.LineColor = this.IntegralActionGroupBox.BackColor;
            this.IntegralActionGroupBox.Location = new Point(12, 192);
            this.IntegralActionGroupBox.Name = "IntegralActionGroupBox";
            this.IntegralActionGroupBox.Size = new Size(0x1f8, 0x6c);
            this.IntegralActionGroupBox.TabIndex = 2;
            this.IntegralActionGroupBox.TabStop = false;
            this.IntegralActionGroupBox.Text = "Integral action";

            this.ResetTimeTextBox.Location = new Point(0xcc, 30);
            this.ResetTimeTextBox.Name = "ResetTimeTextBox";
            this.ResetTimeTextBox.ShouldValidateValue = true;
            this.ResetTimeTextBox.Size = new Size(0x102, 0x12);
            this.ResetTimeTextBox.TabIndex = 1;
            this.ResetTimeTextBox.Tag = "TI?Configuration";
            this.ResetTimeTextBox.Text = "";

            this.InitValueTextBox.Location = new Point(0xcc, 0x4e);
            this.InitValueTextBox.Name = "InitValueTextBox";
            this.InitValueTextBox.ShouldValidateValue = true;
            this.InitValueTextBox.Size = new Size(0x102, 0x12);
            this.InitValueTextBox.TabIndex = 4;
            this.InitValueTextBox.Tag = "I_ITLVAL?Configuration";
            this.InitValueTextBox.Text = "";

            this.ResetTimeLabel.LabelLines = LabelLine.Line2;
            this.ResetTimeLabel.Location = new Point(1, 30);
            this.ResetTimeLabel.Name = "ResetTimeLabel";
            this.ResetTimeLabel.SchemaType = SchemaType.Text;
            this.ResetTimeLabel.Size = new Size(0xc5, 0x12);
            this.ResetTimeLabel.Style = LabelStyle.Flat;
            this.ResetTimeLabel.TabIndex = 0;
            this.ResetTimeLabel.Tag = "TI?Configuration?Label";
            this.ResetTimeLabel.Text = "Reset time:";
            this.ResetTimeLabel.TextAlign = ContentAlignment.MiddleRight;

            this.InitValueLabel.LabelLines = LabelLine.Line2;
            this.InitValueLabel.Location = new Point(1, 0x4e);
            this.InitValueLabel.Name = "InitValueLabel";
            this.InitValueLabel.SchemaType = SchemaType.Text;
            this.InitValueLabel.Size = new Size(0xc5, 0x12);
            this.InitValueLabel.Style = LabelStyle.Flat;
            this.InitValueLabel.TabIndex = 3;
            this.InitValueLabel.Tag = "I_ITLVAL?Configuration?Label";
            this.InitValueLabel.Text = "Init value:";
            this.InitValueLabel.TextAlign = ContentAlignment.MiddleRight;

            this.InitializationCheckBox.AreaRectangle = new Rectangle(0, 0, 0x22, 15);
            this.InitializationCheckBox.AutoSize = true;
            this.InitializationCheckBox.LabelLines = LabelLine.Line2;
            this.InitializationCheckBox.Location = new Point(0xcc, 0x36);
            this.InitializationCheckBox.Name = "InitializationCheckBox";
            this.InitializationCheckBox.ReadOnly = false;
            this.InitializationCheckBox.Size = new Size(15, 15);
            this.InitializationCheckBox.TabIndex = 2;
            this.InitializationCheckBox.Tag = "I_ITL_ON?Configuration";
            this.InitializationCheckBox.UseVisualStyleBackColor = true;

            this.DerivativeActionGroupBox.BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            this.DerivativeActionGroupBox.Controls.Add(this.TimeLagTextBox);
            this.DerivativeActionGroupBox.Controls.Add(this.DerivativeFactorTextBox);
            this.DerivativeActionGroupBox.Controls.Add(this.TimeLagLabel);
            this.DerivativeActionGroupBox.Controls.Add(this.DerivativeTimeTextBox);
            this.DerivativeActionGroupBox.Controls.Add(this.DerivativeFactorLabel);
            this.DerivativeActionGroupBox.Controls.Add(this.DerivativeTimeLabel);
            this.DerivativeActionGroupBox.GroupBoxStyle = GroupBoxStyles.Flat;
            this.DerivativeActionGroupBox.LineColor = this.DerivativeActionGroupBox.BackColor;
            this.DerivativeActionGroupBox.Location = new Point(12, 0x138);
            this.DerivativeActionGroupBox.Name = "DerivativeActionGroupBox";
            this.DerivativeActionGroupBox.Size = new Size(0x1f8, 0x6c);
            this.DerivativeActionGroupBox.TabIndex = 3;
            this.DerivativeActionGroupBox.TabStop = false;
            this.DerivativeActionGroupBox.Text = "Derivative action";

            this.TimeLagTextBox.Location = new Point(0xcc, 0x4e);
            this.TimeLagTextBox.Name = "TimeLagTextBox";
            this.TimeLagTextBox.ShouldValidateValue = true;
            this.TimeLagTextBox.Size = new Size(0x102, 0x12);
            this.TimeLagTextBox.TabIndex = 5;
            this.TimeLagTextBox.Tag = "TimeLag?Configuration";
            this.TimeLagTextBox.Text = "";

            this.DerivativeFactorTextBox.Location = new Point(0xcc, 0x36);
            this.DerivativeFactorTextBox.Name = "DerivativeFactorTextBox";
            this.DerivativeFactorTextBox.ShouldValidateValue = true;
            this.DerivativeFactorTextBox.Size = new Size(0x102, 0x12);
            this.DerivativeFactorTextBox.TabIndex = 3;
            this.DerivativeFactorTextBox.Tag = "D_F?Configuration";
            this.DerivativeFactorTextBox.Text = "";

            this.TimeLagLabel.LabelLines = LabelLine.Line2;
            this.TimeLagLabel.Location = new Point(1, 0x4e);
            this.TimeLagLabel.Name = "TimeLagLabel";
            this.TimeLagLabel.SchemaType = SchemaType.Text;
            this.TimeLagLabel.Size = new Size(0xc5, 0x12);
            this.TimeLagLabel.Style = LabelStyle.Flat;
            this.TimeLagLabel.TabIndex = 4;
            this.TimeLagLabel.Tag = "TimeLag?Configuration?Label";
            this.TimeLagLabel.Text = "Time lag:";
            this.TimeLagLabel.TextAlign = ContentAlignment.MiddleRight;

            this.DerivativeTimeTextBox.Location = new Point(0xcc, 30);
            this.DerivativeTimeTextBox.Name = "DerivativeTimeTextBox";
            this.DerivativeTimeTextBox.ShouldValidateValue = true;
            this.DerivativeTimeTextBox.Size = new Size(0x102, 0x12);
            this.DerivativeTimeTextBox.TabIndex = 1;
            this.DerivativeTimeTextBox.Tag = "TD?Configuration";
            this.DerivativeTimeTextBox.Text = "";

            this.DerivativeFactorLabel.LabelLines = LabelLine.Line2;
            this.DerivativeFactorLabel.Location = new Point(1, 0x36);
            this.DerivativeFactorLabel.Name = "DerivativeFactorLabel";
            this.DerivativeFactorLabel.SchemaType = SchemaType.Text;
            this.DerivativeFactorLabel.Size = new Size(0xc5, 0x12);
            this.DerivativeFactorLabel.Style = LabelStyle.Flat;
            this.DerivativeFactorLabel.TabIndex = 2;
            this.DerivativeFactorLabel.Tag = "D_F?Configuration?Label";
            this.DerivativeFactorLabel.Text = "Derivative factor:";
            this.DerivativeFactorLabel.TextAlign = ContentAlignment.MiddleRight;

            this.DerivativeTimeLabel.LabelLines = LabelLine.Line2;
            this.DerivativeTimeLabel.Location = new Point(1, 30);
            this.DerivativeTimeLabel.Name = "DerivativeTimeLabel";
            this.DerivativeTimeLabel.SchemaType = SchemaType.Text;
            this.DerivativeTimeLabel.Size = new Size(0xc5, 0x12);
            this.DerivativeTimeLabel.Style = LabelStyle.Flat;
            this.DerivativeTimeLabel.TabIndex = 0;
            this.DerivativeTimeLabel.Tag = "TD?Configuration?Label";
            this.DerivativeTimeLabel.Text = "Derivative time:";
            this.DerivativeTimeLabel.TextAlign = ContentAlignment.MiddleRight;

            this.ControlZoneGroupBox.BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            this.ControlZoneGroupBox.Controls.Add(this.WidthTextBox);
            this.ControlZoneGroupBox.Controls.Add(this.WidthLabel);
            this.ControlZoneGroupBox.Controls.Add(this.EnableCheckBox);
            this.ControlZoneGroupBox.GroupBoxStyle = GroupBoxStyles.Flat;
            this.ControlZoneGroupBox.LineColor = this.ControlZoneGroupBox.BackColor;
            this.ControlZoneGroupBox.Location = new Point(12, 0x1b0);
            this.ControlZoneGroupBox.Name = "ControlZoneGroupBox";
            this.ControlZoneGroupBox.Size = new Size(0x1f8, 0x54);
            this.ControlZoneGroupBox.TabIndex = 4;
            this.ControlZoneGroupBox.TabStop = false;
            this.ControlZoneGroupBox.Text = "Control zone";

            this.WidthTextBox.Location = new Point(0xcc, 0x36);
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.ShouldValidateValue = true;
            this.WidthTextBox.Size = new Size(0x102, 0x12);
            this.WidthTextBox.TabIndex = 2;
            this.WidthTextBox.Tag = "CON_ZONE?Configuration";
            this.WidthTextBox.Text = "";

            this.WidthLabel.LabelLines = LabelLine.Line2;
            this.WidthLabel.Location = new Point(1, 0x36);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.SchemaType = SchemaType.Text;
            this.WidthLabel.Size = new Size(0xc5, 0x12);
            this.WidthLabel.Style = LabelStyle.Flat;
            this.WidthLabel.TabIndex = 1;
            this.WidthLabel.Tag = "CON_ZONE?Configuration?Label";
            this.WidthLabel.Text = "Width:";
            this.WidthLabel.TextAlign = ContentAlignment.MiddleRight;

            this.EnableCheckBox.AreaRectangle = new Rectangle(0, 0, 0x22, 15);
            this.EnableCheckBox.AutoSize = true;
            this.EnableCheckBox.LabelLines = LabelLine.Line2;
            this.EnableCheckBox.Location = new Point(0xcc, 30);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.ReadOnly = false;
            this.EnableCheckBox.Size = new Size(15, 15);
            this.EnableCheckBox.TabIndex = 0;
            this.EnableCheckBox.Tag = "CONZ_ON?Configuration";
            this.EnableCheckBox.UseVisualStyleBackColor = true;

            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            base.Controls.Add(this.ControlZoneGroupBox);
            base.Controls.Add(this.DerivativeActionGroupBox);
            base.Controls.Add(this.IntegralActionGroupBox);
            base.Controls.Add(this.ProportionalActionGroupBox);
            base.Controls.Add(this.GeneralGroupBox);
            base.Name = "Controller";
            base.Size = new Size(0x211, 0x214);
            this.GeneralGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.ProportionalGainTextBox)).EndInit();
            ((ISupportInitialize)(this.SampleTimeTextBox)).EndInit();
            this.ProportionalActionGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.FactorForSetpointChangeTextBox)).EndInit();
            this.IntegralActionGroupBox.ResumeLayout(false);
            this.IntegralActionGroupBox.PerformLayout();
            ((ISupportInitialize)(this.ResetTimeTextBox)).EndInit();
            ((ISupportInitialize)(this.InitValueTextBox)).EndInit();
            this.DerivativeActionGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.TimeLagTextBox)).EndInit();
            ((ISupportInitialize)(this.DerivativeFactorTextBox)).EndInit();
            ((ISupportInitialize)(this.DerivativeTimeTextBox)).EndInit();
            this.ControlZoneGroupBox.ResumeLayout(false);
            this.ControlZoneGroupBox.PerformLayout();
            ((ISupportInitialize)(this.WidthTextBox)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
