/*
 * Builds a configuration page with a General group holding one checkbox and a Pulse generator
 * group holding three labeled text boxes, then gives both group captions and the checkbox text
 * multi-language strings. ManipulatedValueView binds this page type to the generic configuration
 * view base.
 */
using Siemens.Automation.UI.Controls;


namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration
{
    /// <summary>
    /// Configuration page for the manipulated value of the step controller.
    /// </summary>
    public class ManipulatedValue : UserControl
    {
        private System.ComponentModel.IContainer components;
        private GroupBox GeneralGroupBox;
        private GroupBox PulseGeneratorGroupBox;
        private CheckBox ManipulatedSignalsOnCheckBox;
        private TextBox MotorActuatingTimeTextBox;
        private TextBox MinimumBreakTimeTextBox;
        private Label MotorActuatingTimeLabel;
        private TextBox MinimumPulseTimeTextBox;
        private Label MinimumBreakTimeLabel;
        private Label MinimumPulseTimeLabel;


        public ManipulatedValue()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            // Localize must follow InitializeComponent, because until then the group box and
            // checkbox fields it writes to are still null.
            Localize();
        }

        /// <summary>
        /// Only the two group box captions and the checkbox get resource-backed strings, each
        /// looked up by the control's own name in the ContSConfigurationManipulatedValue resource
        /// type, while the three labels keep their designer text.
        /// </summary>
        private void Localize()
        {
            GeneralGroupBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("GeneralGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContSConfigurationManipulatedValue));
            ManipulatedSignalsOnCheckBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("ManipulatedSignalsOnCheckBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContSConfigurationManipulatedValue));
            PulseGeneratorGroupBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("PulseGeneratorGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContSConfigurationManipulatedValue));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.GeneralGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.ManipulatedSignalsOnCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.PulseGeneratorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.MotorActuatingTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumBreakTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MotorActuatingTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MinimumPulseTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumBreakTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MinimumPulseTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.GeneralGroupBox.SuspendLayout();
            this.PulseGeneratorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MotorActuatingTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumBreakTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseTimeTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // GeneralGroupBox
            // 
            this.GeneralGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GeneralGroupBox.Controls.Add(this.ManipulatedSignalsOnCheckBox);
            this.GeneralGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.PlainText;
            this.GeneralGroupBox.LineColor = this.GeneralGroupBox.BackColor;
            this.GeneralGroupBox.Location = new System.Drawing.Point(12, 12);
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.Size = new System.Drawing.Size(504, 60);
            this.GeneralGroupBox.TabIndex = 0;
            this.GeneralGroupBox.TabStop = false;
            this.GeneralGroupBox.Text = "General";
            // 
            // ManipulatedSignalsOnCheckBox
            // 
            this.ManipulatedSignalsOnCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
            this.ManipulatedSignalsOnCheckBox.AutoSize = true;
            this.ManipulatedSignalsOnCheckBox.Checked = true;
            this.ManipulatedSignalsOnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ManipulatedSignalsOnCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.ManipulatedSignalsOnCheckBox.Location = new System.Drawing.Point(204, 30);
            this.ManipulatedSignalsOnCheckBox.Name = "ManipulatedSignalsOnCheckBox";
            this.ManipulatedSignalsOnCheckBox.ReadOnly = false;
            this.ManipulatedSignalsOnCheckBox.Size = new System.Drawing.Size(15, 15);
            this.ManipulatedSignalsOnCheckBox.TabIndex = 0;
            this.ManipulatedSignalsOnCheckBox.Tag = "LMNS_ON?Configuration";
            this.ManipulatedSignalsOnCheckBox.UseVisualStyleBackColor = true;
            // 
            // PulseGeneratorGroupBox
            // 
            this.PulseGeneratorGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PulseGeneratorGroupBox.Controls.Add(this.MotorActuatingTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumBreakTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.MotorActuatingTimeLabel);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumPulseTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumBreakTimeLabel);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumPulseTimeLabel);
            this.PulseGeneratorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.PlainText;
            this.PulseGeneratorGroupBox.LineColor = this.PulseGeneratorGroupBox.BackColor;
            this.PulseGeneratorGroupBox.Location = new System.Drawing.Point(12, 84);
            this.PulseGeneratorGroupBox.Name = "PulseGeneratorGroupBox";
            this.PulseGeneratorGroupBox.Size = new System.Drawing.Size(504, 108);
            this.PulseGeneratorGroupBox.TabIndex = 1;
            this.PulseGeneratorGroupBox.TabStop = false;
            this.PulseGeneratorGroupBox.Text = "Pulse generator";
            // 
            // MotorActuatingTimeTextBox
            // 
            this.MotorActuatingTimeTextBox.Location = new System.Drawing.Point(204, 78);
            this.MotorActuatingTimeTextBox.Name = "MotorActuatingTimeTextBox";
            this.MotorActuatingTimeTextBox.ShouldValidateValue = true;
            this.MotorActuatingTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MotorActuatingTimeTextBox.TabIndex = 5;
            this.MotorActuatingTimeTextBox.Tag = "MTR_TM?Configuration";
            this.MotorActuatingTimeTextBox.Text = "";
            // 
            // MinimumBreakTimeTextBox
            // 
            this.MinimumBreakTimeTextBox.Location = new System.Drawing.Point(204, 54);
            this.MinimumBreakTimeTextBox.Name = "MinimumBreakTimeTextBox";
            this.MinimumBreakTimeTextBox.ShouldValidateValue = true;
            this.MinimumBreakTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MinimumBreakTimeTextBox.TabIndex = 3;
            this.MinimumBreakTimeTextBox.Tag = "BREAK_TM?Configuration";
            this.MinimumBreakTimeTextBox.Text = "";
            // 
            // MotorActuatingTimeLabel
            // 
            this.MotorActuatingTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.MotorActuatingTimeLabel.Location = new System.Drawing.Point(1, 78);
            this.MotorActuatingTimeLabel.Name = "MotorActuatingTimeLabel";
            this.MotorActuatingTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.MotorActuatingTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MotorActuatingTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.MotorActuatingTimeLabel.TabIndex = 4;
            this.MotorActuatingTimeLabel.Tag = "MTR_TM?Configuration?Label";
            this.MotorActuatingTimeLabel.Text = "Motor actuating time:";
            this.MotorActuatingTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MinimumPulseTimeTextBox
            // 
            this.MinimumPulseTimeTextBox.Location = new System.Drawing.Point(204, 30);
            this.MinimumPulseTimeTextBox.Name = "MinimumPulseTimeTextBox";
            this.MinimumPulseTimeTextBox.ShouldValidateValue = true;
            this.MinimumPulseTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MinimumPulseTimeTextBox.TabIndex = 1;
            this.MinimumPulseTimeTextBox.Tag = "PULSE_TM?Configuration";
            this.MinimumPulseTimeTextBox.Text = "";
            // 
            // MinimumBreakTimeLabel
            // 
            this.MinimumBreakTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.MinimumBreakTimeLabel.Location = new System.Drawing.Point(1, 54);
            this.MinimumBreakTimeLabel.Name = "MinimumBreakTimeLabel";
            this.MinimumBreakTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.MinimumBreakTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MinimumBreakTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.MinimumBreakTimeLabel.TabIndex = 2;
            this.MinimumBreakTimeLabel.Tag = "BREAK_TM?Configuration?Label";
            this.MinimumBreakTimeLabel.Text = "Minimum break time:";
            this.MinimumBreakTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MinimumPulseTimeLabel
            // 
            this.MinimumPulseTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.MinimumPulseTimeLabel.Location = new System.Drawing.Point(1, 30);
            this.MinimumPulseTimeLabel.Name = "MinimumPulseTimeLabel";
            this.MinimumPulseTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.MinimumPulseTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MinimumPulseTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.MinimumPulseTimeLabel.TabIndex = 0;
            this.MinimumPulseTimeLabel.Tag = "PULSE_TM?Configuration?Label";
            this.MinimumPulseTimeLabel.Text = "Minimum pulse time:";
            this.MinimumPulseTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ManipulatedValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.PulseGeneratorGroupBox);
            this.Controls.Add(this.GeneralGroupBox);
            this.Name = "ManipulatedValue";
            this.Size = new System.Drawing.Size(527, 204);
            this.GeneralGroupBox.ResumeLayout(false);
            this.GeneralGroupBox.PerformLayout();
            this.PulseGeneratorGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MotorActuatingTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumBreakTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseTimeTextBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }


    /// <summary>
    /// Supplies ManipulatedValue as the type argument to the shared configuration view base and
    /// adds no members of its own.
    /// </summary>
    internal class ManipulatedValueView : ConfigurationAbstractViewDlc<ManipulatedValue>
    {
        public ManipulatedValueView()
        {
        }
    }
}
