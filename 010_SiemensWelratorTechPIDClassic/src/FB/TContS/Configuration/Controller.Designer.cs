using System.ComponentModel;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    public class Controller : Siemens.Automation.UI.Controls.UserControl
    {
        private IContainer components = null;
        private Siemens.Automation.UI.Controls.GroupBox GeneralGroupBox;
        private Siemens.Automation.UI.Controls.GroupBox ProportionalActionGroupBox;
        private Siemens.Automation.UI.Controls.GroupBox IntegralActionGroupBox;
        private Siemens.Automation.UI.Controls.TextBox ProportionalGainTextBox;
        private Siemens.Automation.UI.Controls.TextBox SampleTimeTextBox;
        private Siemens.Automation.UI.Controls.Label ProportionalGainLabel;
        private Siemens.Automation.UI.Controls.Label SampleTimeLabel;
        private Siemens.Automation.UI.Controls.TextBox FactorForSetpointChangeTextBox;
        private Siemens.Automation.UI.Controls.Label FactorForSetpointChangeLabel;
        private Siemens.Automation.UI.Controls.TextBox ResetTimeTextBox;
        private Siemens.Automation.UI.Controls.Label ResetTimeLabel;

        public Controller()
        {
            this.InitializeComponent();
            this.Localize();
        }

        private void Localize()
        {
            this.GeneralGroupBox.MultiLanguageText = new Automation.Basics.MultiLanguageString("GeneralGroupBox", typeof(Welrator.Tech.PIDClassic.Resources.TContSConfigurationController));
            this.ProportionalActionGroupBox.MultiLanguageText = new Automation.Basics.MultiLanguageString("ProportionalActionGroupBox", typeof(Welrator.Tech.PIDClassic.Resources.TContSConfigurationController));
            this.IntegralActionGroupBox.MultiLanguageText = new Automation.Basics.MultiLanguageString("IntegralActionGroupBox", typeof(Welrator.Tech.PIDClassic.Resources.TContSConfigurationController));           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GeneralGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.ProportionalGainTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.SampleTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ProportionalGainLabel = new Siemens.Automation.UI.Controls.Label();
            this.SampleTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.ProportionalActionGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.FactorForSetpointChangeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.FactorForSetpointChangeLabel = new Siemens.Automation.UI.Controls.Label();
            this.IntegralActionGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.ResetTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ResetTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.GeneralGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProportionalGainTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTimeTextBox)).BeginInit();
            this.ProportionalActionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FactorForSetpointChangeTextBox)).BeginInit();
            this.IntegralActionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResetTimeTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // GeneralGroupBox
            // 
            this.GeneralGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GeneralGroupBox.Controls.Add(this.ProportionalGainTextBox);
            this.GeneralGroupBox.Controls.Add(this.SampleTimeTextBox);
            this.GeneralGroupBox.Controls.Add(this.ProportionalGainLabel);
            this.GeneralGroupBox.Controls.Add(this.SampleTimeLabel);
            this.GeneralGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Engineering;
            this.GeneralGroupBox.LineColor = this.GeneralGroupBox.BackColor;
            this.GeneralGroupBox.Location = new System.Drawing.Point(12, 12);
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.Size = new System.Drawing.Size(504, 96);
            this.GeneralGroupBox.TabIndex = 0;
            this.GeneralGroupBox.TabStop = false;
            this.GeneralGroupBox.Text = "General";
            // 
            // ProportionalGainTextBox
            // 
            this.ProportionalGainTextBox.Location = new System.Drawing.Point(204, 66);
            this.ProportionalGainTextBox.Name = "ProportionalGainTextBox";
            this.ProportionalGainTextBox.ShouldValidateValue = true;
            this.ProportionalGainTextBox.Size = new System.Drawing.Size(258, 18);
            this.ProportionalGainTextBox.TabIndex = 3;
            this.ProportionalGainTextBox.Tag = "GAIN?Configuration";
            this.ProportionalGainTextBox.Text = "";
            // 
            // SampleTimeTextBox
            // 
            this.SampleTimeTextBox.Location = new System.Drawing.Point(204, 42);
            this.SampleTimeTextBox.Name = "SampleTimeTextBox";
            this.SampleTimeTextBox.ShouldValidateValue = true;
            this.SampleTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.SampleTimeTextBox.TabIndex = 1;
            this.SampleTimeTextBox.Tag = "CYCLE?Configuration";
            this.SampleTimeTextBox.Text = "";
            // 
            // ProportionalGainLabel
            // 
            this.ProportionalGainLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.ProportionalGainLabel.Location = new System.Drawing.Point(1, 66);
            this.ProportionalGainLabel.Name = "ProportionalGainLabel";
            this.ProportionalGainLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InstanceOfSchemaObjectByTag;
            this.ProportionalGainLabel.Size = new System.Drawing.Size(195, 18);
            this.ProportionalGainLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.ParameterName;
            this.ProportionalGainLabel.TabIndex = 2;
            this.ProportionalGainLabel.Tag = "GAIN?Configuration?Label";
            this.ProportionalGainLabel.Text = "Proportional gain:";
            this.ProportionalGainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SampleTimeLabel
            // 
            this.SampleTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.SampleTimeLabel.Location = new System.Drawing.Point(1, 27);
            this.SampleTimeLabel.Name = "SampleTimeLabel";
            this.SampleTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InstanceOfSchemaObjectByTag;
            this.SampleTimeLabel.Size = new System.Drawing.Size(195, 30);
            this.SampleTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.ParameterName;
            this.SampleTimeLabel.TabIndex = 0;
            this.SampleTimeLabel.Tag = "CYCLE?Configuration?Label";
            this.SampleTimeLabel.Text = "Sample time:";
            this.SampleTimeLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ProportionalActionGroupBox
            // 
            this.ProportionalActionGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ProportionalActionGroupBox.Controls.Add(this.FactorForSetpointChangeTextBox);
            this.ProportionalActionGroupBox.Controls.Add(this.FactorForSetpointChangeLabel);
            this.ProportionalActionGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Engineering;
            this.ProportionalActionGroupBox.LineColor = this.ProportionalActionGroupBox.BackColor;
            this.ProportionalActionGroupBox.Location = new System.Drawing.Point(12, 120);
            this.ProportionalActionGroupBox.Name = "ProportionalActionGroupBox";
            this.ProportionalActionGroupBox.Size = new System.Drawing.Size(504, 60);
            this.ProportionalActionGroupBox.TabIndex = 1;
            this.ProportionalActionGroupBox.TabStop = false;
            this.ProportionalActionGroupBox.Text = "Proportional action";
            // 
            // FactorForSetpointChangeTextBox
            // 
            this.FactorForSetpointChangeTextBox.Location = new System.Drawing.Point(204, 30);
            this.FactorForSetpointChangeTextBox.Name = "FactorForSetpointChangeTextBox";
            this.FactorForSetpointChangeTextBox.ShouldValidateValue = true;
            this.FactorForSetpointChangeTextBox.Size = new System.Drawing.Size(258, 18);
            this.FactorForSetpointChangeTextBox.TabIndex = 1;
            this.FactorForSetpointChangeTextBox.Tag = "PFAC_SP?Configuration";
            this.FactorForSetpointChangeTextBox.Text = "";
            // 
            // FactorForSetpointChangeLabel
            // 
            this.FactorForSetpointChangeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.FactorForSetpointChangeLabel.Location = new System.Drawing.Point(1, 30);
            this.FactorForSetpointChangeLabel.Name = "FactorForSetpointChangeLabel";
            this.FactorForSetpointChangeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InstanceOfSchemaObjectByTag;
            this.FactorForSetpointChangeLabel.Size = new System.Drawing.Size(195, 18);
            this.FactorForSetpointChangeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.ParameterName;
            this.FactorForSetpointChangeLabel.TabIndex = 0;
            this.FactorForSetpointChangeLabel.Tag = "PFAC_SP?Configuration?Label";
            this.FactorForSetpointChangeLabel.Text = "Factor for setpoint change:";
            this.FactorForSetpointChangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // IntegralActionGroupBox
            // 
            this.IntegralActionGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.IntegralActionGroupBox.Controls.Add(this.ResetTimeTextBox);
            this.IntegralActionGroupBox.Controls.Add(this.ResetTimeLabel);
            this.IntegralActionGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Engineering;
            this.IntegralActionGroupBox.LineColor = this.IntegralActionGroupBox.BackColor;
            this.IntegralActionGroupBox.Location = new System.Drawing.Point(12, 192);
            this.IntegralActionGroupBox.Name = "IntegralActionGroupBox";
            this.IntegralActionGroupBox.Size = new System.Drawing.Size(504, 60);
            this.IntegralActionGroupBox.TabIndex = 2;
            this.IntegralActionGroupBox.TabStop = false;
            this.IntegralActionGroupBox.Text = "Integral action";
            // 
            // ResetTimeTextBox
            // 
            this.ResetTimeTextBox.Location = new System.Drawing.Point(204, 30);
            this.ResetTimeTextBox.Name = "ResetTimeTextBox";
            this.ResetTimeTextBox.ShouldValidateValue = true;
            this.ResetTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.ResetTimeTextBox.TabIndex = 1;
            this.ResetTimeTextBox.Tag = "TI?Configuration";
            this.ResetTimeTextBox.Text = "";
            // 
            // ResetTimeLabel
            // 
            this.ResetTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.ResetTimeLabel.Location = new System.Drawing.Point(1, 30);
            this.ResetTimeLabel.Name = "ResetTimeLabel";
            this.ResetTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.InstanceOfSchemaObjectByTag;
            this.ResetTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.ResetTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.ParameterName;
            this.ResetTimeLabel.TabIndex = 0;
            this.ResetTimeLabel.Tag = "TI?Configuration?Label";
            this.ResetTimeLabel.Text = "Reset time:";
            this.ResetTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Controller
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.IntegralActionGroupBox);
            this.Controls.Add(this.ProportionalActionGroupBox);
            this.Controls.Add(this.GeneralGroupBox);
            this.Name = "Controller";
            this.Size = new System.Drawing.Size(527, 266);
            this.GeneralGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProportionalGainTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTimeTextBox)).EndInit();
            this.ProportionalActionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FactorForSetpointChangeTextBox)).EndInit();
            this.IntegralActionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResetTimeTextBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
