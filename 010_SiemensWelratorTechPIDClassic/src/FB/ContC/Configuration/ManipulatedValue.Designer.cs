using System;
using System.ComponentModel;
using System.Drawing;

using Siemens.Automation.Basics;  // only for MultiLanguageString
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration
{
    public class ManipulatedValue : Siemens.Automation.UI.Controls.UserControl
    {
        private IContainer components = null;

        private GroupBox GeneralGroupBox;
        private CheckBox ManualValueOnCheckBox;
        private GroupBox LimitationGroupBox;
        private TextBox HighLimitTextBox;
        private TextBox LowLimitTextBox;
        private Label HighLimitLabel;
        private Label LowLimitLabel;
        private GroupBox ScalingGroupBox;
        private TextBox OffsetTextBox;
        private Label OffsetLabel;
        private TextBox FactorTextBox;
        private Label FactorLabel;

        public ManipulatedValue()
        {
            InitializeComponent();
            Localize();
        }

        private void Localize()
        {
            GeneralGroupBox.MultiLanguageText = new MultiLanguageString("GeneralGroupBox", typeof(global::Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationManipulatedValue));
            ManualValueOnCheckBox.MultiLanguageText = new MultiLanguageString("ManualValueOnCheckBox", typeof(global::Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationManipulatedValue));
            LimitationGroupBox.MultiLanguageText = new MultiLanguageString("LimitationGroupBox", typeof(global::Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationManipulatedValue));
            ScalingGroupBox.MultiLanguageText = new MultiLanguageString("ScalingGroupBox", typeof(global::Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationManipulatedValue));
        }


        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GeneralGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.ManualValueOnCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.LimitationGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.HighLimitTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.LowLimitTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.HighLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.LowLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.ScalingGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.OffsetLabel = new Siemens.Automation.UI.Controls.Label();
            this.FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.FactorLabel = new Siemens.Automation.UI.Controls.Label();
            this.GeneralGroupBox.SuspendLayout();
            this.LimitationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HighLimitTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTextBox)).BeginInit();
            this.ScalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // GeneralGroupBox
            // 
            this.GeneralGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GeneralGroupBox.Controls.Add(this.ManualValueOnCheckBox);
            this.GeneralGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Pronounced;
            this.GeneralGroupBox.LineColor = this.GeneralGroupBox.BackColor;
            this.GeneralGroupBox.Location = new System.Drawing.Point(12, 12);
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.Size = new System.Drawing.Size(504, 60);
            this.GeneralGroupBox.TabIndex = 0;
            this.GeneralGroupBox.TabStop = false;
            this.GeneralGroupBox.Text = "General";
            // 
            // ManualValueOnCheckBox
            // 
            this.ManualValueOnCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
            this.ManualValueOnCheckBox.AutoSize = true;
            this.ManualValueOnCheckBox.Checked = true;
            this.ManualValueOnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ManualValueOnCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.BottomCenter;
            this.ManualValueOnCheckBox.Location = new System.Drawing.Point(204, 30);
            this.ManualValueOnCheckBox.Name = "ManualValueOnCheckBox";
            this.ManualValueOnCheckBox.ReadOnly = false;
            this.ManualValueOnCheckBox.Size = new System.Drawing.Size(15, 15);
            this.ManualValueOnCheckBox.TabIndex = 0;
            this.ManualValueOnCheckBox.Tag = "MAN_ON?Configuration";
            this.ManualValueOnCheckBox.UseVisualStyleBackColor = true;
            // 
            // LimitationGroupBox
            // 
            this.LimitationGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.LimitationGroupBox.Controls.Add(this.HighLimitTextBox);
            this.LimitationGroupBox.Controls.Add(this.LowLimitTextBox);
            this.LimitationGroupBox.Controls.Add(this.HighLimitLabel);
            this.LimitationGroupBox.Controls.Add(this.LowLimitLabel);
            this.LimitationGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Pronounced;
            this.LimitationGroupBox.LineColor = this.LimitationGroupBox.BackColor;
            this.LimitationGroupBox.Location = new System.Drawing.Point(12, 84);
            this.LimitationGroupBox.Name = "LimitationGroupBox";
            this.LimitationGroupBox.Size = new System.Drawing.Size(504, 84);
            this.LimitationGroupBox.TabIndex = 1;
            this.LimitationGroupBox.TabStop = false;
            this.LimitationGroupBox.Text = "Limitation";
            // 
            // HighLimitTextBox
            // 
            this.HighLimitTextBox.Location = new System.Drawing.Point(204, 30);
            this.HighLimitTextBox.Name = "HighLimitTextBox";
            this.HighLimitTextBox.ShouldValidateValue = true;
            this.HighLimitTextBox.Size = new System.Drawing.Size(258, 18);
            this.HighLimitTextBox.TabIndex = 1;
            this.HighLimitTextBox.Tag = "LMN_HLM?Configuration";
            this.HighLimitTextBox.Text = "";
            // 
            // LowLimitTextBox
            // 
            this.LowLimitTextBox.Location = new System.Drawing.Point(204, 54);
            this.LowLimitTextBox.Name = "LowLimitTextBox";
            this.LowLimitTextBox.ShouldValidateValue = true;
            this.LowLimitTextBox.Size = new System.Drawing.Size(258, 18);
            this.LowLimitTextBox.TabIndex = 3;
            this.LowLimitTextBox.Tag = "LMN_LLM?Configuration";
            this.LowLimitTextBox.Text = "";
            // 
            // HighLimitLabel
            // 
            this.HighLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.BottomCenter;
            this.HighLimitLabel.Location = new System.Drawing.Point(1, 30);
            this.HighLimitLabel.Name = "HighLimitLabel";
            this.HighLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentLayout;
            this.HighLimitLabel.Size = new System.Drawing.Size(195, 18);
            this.HighLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.HighLimitLabel.TabIndex = 0;
            this.HighLimitLabel.Tag = "LMN_HLM?Configuration?Label";
            this.HighLimitLabel.Text = "High limit:";
            this.HighLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LowLimitLabel
            // 
            this.LowLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.BottomCenter;
            this.LowLimitLabel.Location = new System.Drawing.Point(1, 54);
            this.LowLimitLabel.Name = "LowLimitLabel";
            this.LowLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentLayout;
            this.LowLimitLabel.Size = new System.Drawing.Size(195, 18);
            this.LowLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.LowLimitLabel.TabIndex = 2;
            this.LowLimitLabel.Tag = "LMN_LLM?Configuration?Label";
            this.LowLimitLabel.Text = "Low limit:";
            this.LowLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ScalingGroupBox
            // 
            this.ScalingGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ScalingGroupBox.Controls.Add(this.OffsetTextBox);
            this.ScalingGroupBox.Controls.Add(this.OffsetLabel);
            this.ScalingGroupBox.Controls.Add(this.FactorTextBox);
            this.ScalingGroupBox.Controls.Add(this.FactorLabel);
            this.ScalingGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Pronounced;
            this.ScalingGroupBox.LineColor = this.ScalingGroupBox.BackColor;
            this.ScalingGroupBox.Location = new System.Drawing.Point(12, 180);
            this.ScalingGroupBox.Name = "ScalingGroupBox";
            this.ScalingGroupBox.Size = new System.Drawing.Size(504, 84);
            this.ScalingGroupBox.TabIndex = 2;
            this.ScalingGroupBox.TabStop = false;
            this.ScalingGroupBox.Text = "Scaling";
            // 
            // OffsetTextBox
            // 
            this.OffsetTextBox.Location = new System.Drawing.Point(204, 54);
            this.OffsetTextBox.Name = "OffsetTextBox";
            this.OffsetTextBox.ShouldValidateValue = true;
            this.OffsetTextBox.Size = new System.Drawing.Size(258, 18);
            this.OffsetTextBox.TabIndex = 3;
            this.OffsetTextBox.Tag = "LMN_OFF?Configuration";
            this.OffsetTextBox.Text = "";
            // 
            // OffsetLabel
            // 
            this.OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.BottomCenter;
            this.OffsetLabel.Location = new System.Drawing.Point(1, 54);
            this.OffsetLabel.Name = "OffsetLabel";
            this.OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentLayout;
            this.OffsetLabel.Size = new System.Drawing.Size(195, 18);
            this.OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.OffsetLabel.TabIndex = 2;
            this.OffsetLabel.Tag = "LMN_OFF?Configuration?Label";
            this.OffsetLabel.Text = "Offset:";
            this.OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FactorTextBox
            // 
            this.FactorTextBox.Location = new System.Drawing.Point(204, 30);
            this.FactorTextBox.Name = "FactorTextBox";
            this.FactorTextBox.ShouldValidateValue = true;
            this.FactorTextBox.Size = new System.Drawing.Size(258, 18);
            this.FactorTextBox.TabIndex = 1;
            this.FactorTextBox.Tag = "LMN_FAC?Configuration";
            this.FactorTextBox.Text = "";
            // 
            // FactorLabel
            // 
            this.FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.BottomCenter;
            this.FactorLabel.Location = new System.Drawing.Point(1, 30);
            this.FactorLabel.Name = "FactorLabel";
            this.FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentLayout;
            this.FactorLabel.Size = new System.Drawing.Size(195, 18);
            this.FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.FactorLabel.TabIndex = 0;
            this.FactorLabel.Tag = "LMN_FAC?Configuration?Label";
            this.FactorLabel.Text = "Factor:";
            this.FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ManipulatedValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ScalingGroupBox);
            this.Controls.Add(this.LimitationGroupBox);
            this.Controls.Add(this.GeneralGroupBox);
            this.Name = "ManipulatedValue";
            this.Size = new System.Drawing.Size(528, 279);
            this.GeneralGroupBox.ResumeLayout(false);
            this.GeneralGroupBox.PerformLayout();
            this.LimitationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HighLimitTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTextBox)).EndInit();
            this.ScalingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
