namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration 
{ 
    #pragma warning disable 1591

    public partial class Controller
    {
        private global::System.ComponentModel.IContainer components;

        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ProportionalGainLabel = new Siemens.Automation.UI.Controls.Label();
            this.ProportionalGainTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ResetTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.ResetTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ControllerGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ProportionalGainTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResetTimeTextBox)).BeginInit();
            this.ControllerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProportionalGainLabel
            // 
            this.ProportionalGainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ProportionalGainLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.ProportionalGainLabel.Location = new System.Drawing.Point(1, 12);
            this.ProportionalGainLabel.Name = "ProportionalGainLabel";
            this.ProportionalGainLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Gray;
            this.ProportionalGainLabel.Size = new System.Drawing.Size(195, 18);
            this.ProportionalGainLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.ProportionalGainLabel.TabIndex = 1;
            this.ProportionalGainLabel.Tag = "GAIN?Configuration?Label";
            this.ProportionalGainLabel.Text = "Proportional gain:";
            this.ProportionalGainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProportionalGainTextBox
            // 
            this.ProportionalGainTextBox.Location = new System.Drawing.Point(204, 12);
            this.ProportionalGainTextBox.Name = "ProportionalGainTextBox";
            this.ProportionalGainTextBox.ShouldValidateValue = true;
            this.ProportionalGainTextBox.Size = new System.Drawing.Size(258, 18);
            this.ProportionalGainTextBox.TabIndex = 2;
            this.ProportionalGainTextBox.Tag = "GAIN?Configuration";
            this.ProportionalGainTextBox.Text = "";
            // 
            // ResetTimeLabel
            // 
            this.ResetTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ResetTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.ResetTimeLabel.Location = new System.Drawing.Point(1, 36);
            this.ResetTimeLabel.Name = "ResetTimeLabel";
            this.ResetTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Gray;
            this.ResetTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.ResetTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.ResetTimeLabel.TabIndex = 3;
            this.ResetTimeLabel.Tag = "TI?Configuration?Label";
            this.ResetTimeLabel.Text = "Reset time:";
            this.ResetTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ResetTimeTextBox
            // 
            this.ResetTimeTextBox.Location = new System.Drawing.Point(204, 36);
            this.ResetTimeTextBox.Name = "ResetTimeTextBox";
            this.ResetTimeTextBox.ShouldValidateValue = true;
            this.ResetTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.ResetTimeTextBox.TabIndex = 4;
            this.ResetTimeTextBox.Tag = "TI?Configuration";
            this.ResetTimeTextBox.Text = "";
            // 
            // ControllerGroupBox
            // 
            this.ControllerGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ControllerGroupBox.Controls.Add(this.ResetTimeTextBox);
            this.ControllerGroupBox.Controls.Add(this.ProportionalGainLabel);
            this.ControllerGroupBox.Controls.Add(this.ProportionalGainTextBox);
            this.ControllerGroupBox.Controls.Add(this.ResetTimeLabel);
            this.ControllerGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Mixed;
            this.ControllerGroupBox.LineColor = this.ControllerGroupBox.BackColor;
            this.ControllerGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ControllerGroupBox.Name = "ControllerGroupBox";
            this.ControllerGroupBox.Size = new System.Drawing.Size(504, 66);
            this.ControllerGroupBox.TabIndex = 0;
            this.ControllerGroupBox.TabStop = false;
            // 
            // Controller
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ControllerGroupBox);
            this.Name = "Controller";
            this.Size = new System.Drawing.Size(528, 92);
            ((System.ComponentModel.ISupportInitialize)(this.ProportionalGainTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResetTimeTextBox)).EndInit();
            this.ControllerGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #region Variables
        private global::Siemens.Automation.UI.Controls.Label ProportionalGainLabel;
        private global::Siemens.Automation.UI.Controls.TextBox ProportionalGainTextBox;
        private global::Siemens.Automation.UI.Controls.Label ResetTimeLabel;
        private global::Siemens.Automation.UI.Controls.TextBox ResetTimeTextBox;
        private global::Siemens.Automation.UI.Controls.GroupBox ControllerGroupBox;
    # endregion
}
}
#pragma warning restore 1591
