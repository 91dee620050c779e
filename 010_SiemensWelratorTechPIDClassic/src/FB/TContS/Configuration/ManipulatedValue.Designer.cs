namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    partial class ManipulatedValue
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
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MotorActuatingTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumPulseTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumBreakTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumPulseTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MotorActuatingTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MinimumBreakTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.ManipulatedValueGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.MotorActuatingTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumBreakTimeTextBox)).BeginInit();
            this.ManipulatedValueGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MotorActuatingTimeTextBox
            // 
            this.MotorActuatingTimeTextBox.Location = new System.Drawing.Point(204, 60);
            this.MotorActuatingTimeTextBox.Name = "MotorActuatingTimeTextBox";
            this.MotorActuatingTimeTextBox.ShouldValidateValue = true;
            this.MotorActuatingTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MotorActuatingTimeTextBox.TabIndex = 6;
            this.MotorActuatingTimeTextBox.Tag = "MTR_TM?Configuration";
            this.MotorActuatingTimeTextBox.Text = "";
            // 
            // MinimumPulseTimeTextBox
            // 
            this.MinimumPulseTimeTextBox.Location = new System.Drawing.Point(204, 12);
            this.MinimumPulseTimeTextBox.Name = "MinimumPulseTimeTextBox";
            this.MinimumPulseTimeTextBox.ShouldValidateValue = true;
            this.MinimumPulseTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MinimumPulseTimeTextBox.TabIndex = 2;
            this.MinimumPulseTimeTextBox.Tag = "PULSE_TM?Configuration";
            this.MinimumPulseTimeTextBox.Text = "";
            // 
            // MinimumBreakTimeTextBox
            // 
            this.MinimumBreakTimeTextBox.Location = new System.Drawing.Point(204, 36);
            this.MinimumBreakTimeTextBox.Name = "MinimumBreakTimeTextBox";
            this.MinimumBreakTimeTextBox.ShouldValidateValue = true;
            this.MinimumBreakTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MinimumBreakTimeTextBox.TabIndex = 4;
            this.MinimumBreakTimeTextBox.Tag = "BREAK_TM?Configuration";
            this.MinimumBreakTimeTextBox.Text = "";
            // 
            // MinimumPulseTimeLabel
            // 
            this.MinimumPulseTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.MinimumPulseTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LastTerm;
            this.MinimumPulseTimeLabel.Location = new System.Drawing.Point(1, 12);
            this.MinimumPulseTimeLabel.Name = "MinimumPulseTimeLabel";
            this.MinimumPulseTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Full;
            this.MinimumPulseTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MinimumPulseTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.MinimumPulseTimeLabel.TabIndex = 1;
            this.MinimumPulseTimeLabel.Tag = "PULSE_TM?Configuration?Label";
            this.MinimumPulseTimeLabel.Text = "Minimum pulse time:";
            this.MinimumPulseTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MotorActuatingTimeLabel
            // 
            this.MotorActuatingTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.MotorActuatingTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LastTerm;
            this.MotorActuatingTimeLabel.Location = new System.Drawing.Point(1, 60);
            this.MotorActuatingTimeLabel.Name = "MotorActuatingTimeLabel";
            this.MotorActuatingTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Full;
            this.MotorActuatingTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MotorActuatingTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.MotorActuatingTimeLabel.TabIndex = 5;
            this.MotorActuatingTimeLabel.Tag = "MTR_TM?Configuration?Label";
            this.MotorActuatingTimeLabel.Text = "Motor actuating time:";
            this.MotorActuatingTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MinimumBreakTimeLabel
            // 
            this.MinimumBreakTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.MinimumBreakTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LastTerm;
            this.MinimumBreakTimeLabel.Location = new System.Drawing.Point(1, 36);
            this.MinimumBreakTimeLabel.Name = "MinimumBreakTimeLabel";
            this.MinimumBreakTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Full;
            this.MinimumBreakTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MinimumBreakTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.None;
            this.MinimumBreakTimeLabel.TabIndex = 3;
            this.MinimumBreakTimeLabel.Tag = "BREAK_TM?Configuration?Label";
            this.MinimumBreakTimeLabel.Text = "Minimum break time:";
            this.MinimumBreakTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ManipulatedValueGroupBox
            // 
            this.ManipulatedValueGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ManipulatedValueGroupBox.Controls.Add(this.MotorActuatingTimeTextBox);
            this.ManipulatedValueGroupBox.Controls.Add(this.MinimumPulseTimeTextBox);
            this.ManipulatedValueGroupBox.Controls.Add(this.MinimumBreakTimeLabel);
            this.ManipulatedValueGroupBox.Controls.Add(this.MotorActuatingTimeLabel);
            this.ManipulatedValueGroupBox.Controls.Add(this.MinimumBreakTimeTextBox);
            this.ManipulatedValueGroupBox.Controls.Add(this.MinimumPulseTimeLabel);
            this.ManipulatedValueGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.WithoutFilling;
            this.ManipulatedValueGroupBox.LineColor = this.ManipulatedValueGroupBox.BackColor;
            this.ManipulatedValueGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ManipulatedValueGroupBox.Name = "ManipulatedValueGroupBox";
            this.ManipulatedValueGroupBox.Size = new System.Drawing.Size(504, 90);
            this.ManipulatedValueGroupBox.TabIndex = 0;
            this.ManipulatedValueGroupBox.TabStop = false;
            // 
            // ManipulatedValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ManipulatedValueGroupBox);
            this.Name = "ManipulatedValue";
            this.Size = new System.Drawing.Size(526, 113);
            ((System.ComponentModel.ISupportInitialize)(this.MotorActuatingTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumBreakTimeTextBox)).EndInit();
            this.ManipulatedValueGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.TextBox MotorActuatingTimeTextBox;
        private Siemens.Automation.UI.Controls.TextBox MinimumBreakTimeTextBox;
        private Siemens.Automation.UI.Controls.Label MotorActuatingTimeLabel;
        private Siemens.Automation.UI.Controls.Label MinimumBreakTimeLabel;
        private Siemens.Automation.UI.Controls.TextBox MinimumPulseTimeTextBox;
        private Siemens.Automation.UI.Controls.Label MinimumPulseTimeLabel;
        private Siemens.Automation.UI.Controls.GroupBox ManipulatedValueGroupBox;
    }
}
