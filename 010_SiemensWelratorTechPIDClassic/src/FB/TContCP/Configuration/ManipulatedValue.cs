/*
 * Builds a configuration panel with three stacked sections (limitation, scaling, pulse generator)
 * of labelled text boxes and one check box. Each input's Tag is a parameter name plus
 * "?Configuration", and its label shares that prefix with "?Label" added. The constructor lays out
 * all controls first and localizes captions afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
    public class ManipulatedValue : UserControl
    {
        #region Fields

        /// <summary>
        /// Stays null here because InitializeComponent never assigns it, so Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private GroupBox LimitationGroupBox;
        private GroupBox ScalingGroupBox;
        private GroupBox PulseGeneratorGroupBox;
        private CheckBox EnableCheckBox;
        private TextBox HighLimitTextBox;
        private Label HighLimitLabel;
        private Label PeriodTimeLabel;
        private Label MinimumPulseBreakTimeLabel;
        private TextBox LowLimitTextBox;
        private Label LowLimitLabel;
        private TextBox OffsetTextBox;
        private Label OffsetLabel;
        private Label FactorLabel;
        private TextBox FactorTextBox;
        private Label SampleTimeLabel;
        private TextBox PeriodTimeTextBox;
        private TextBox MinimumPulseBreakTimeTextBox;
        private TextBox SampleTimeTextBox;

        #endregion

        #region Ctor




        /// <summary>
        /// Support for the designer
        /// </summary>
        public ManipulatedValue()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls Localize writes to; in
            // the reverse order the fields are still null.
            Localize();
        }



        #endregion

        #region Localization


        /// <summary>
        /// Localize all strings of the dialog
        /// </summary>
        private void Localize()
        {
            // Only the three group boxes and the check box get localized text, keyed by control
            // name. Label texts keep the English strings set in InitializeComponent.
            this.LimitationGroupBox.MultiLanguageText = new MultiLanguageString("LimitationGroupBox", typeof(TContCPConfigurationManipulatedValue));
            this.ScalingGroupBox.MultiLanguageText = new MultiLanguageString("ScalingGroupBox", typeof(TContCPConfigurationManipulatedValue));
            this.PulseGeneratorGroupBox.MultiLanguageText = new MultiLanguageString("PulseGeneratorGroupBox", typeof(TContCPConfigurationManipulatedValue));
            this.EnableCheckBox.MultiLanguageText = new MultiLanguageString("EnableCheckBox", typeof(TContCPConfigurationManipulatedValue));
        }

        #endregion

        #region Methods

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

        /// <summary>
        /// Sections sit at y 12, 108 and 204, with labels at x 1 and inputs at x 204. Layout is
        /// suspended and BeginInit called before properties are set, then resumed and ended
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.LimitationGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.LowLimitTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.LowLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.HighLimitTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.HighLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.ScalingGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.OffsetLabel = new Siemens.Automation.UI.Controls.Label();
            this.FactorLabel = new Siemens.Automation.UI.Controls.Label();
            this.FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.PulseGeneratorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.PeriodTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.MinimumPulseBreakTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.SampleTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.SampleTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.PeriodTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MinimumPulseBreakTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.EnableCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.LimitationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighLimitTextBox)).BeginInit();
            this.ScalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).BeginInit();
            this.PulseGeneratorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseBreakTimeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTimeTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LimitationGroupBox
            // 
            this.LimitationGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.LimitationGroupBox.Controls.Add(this.LowLimitTextBox);
            this.LimitationGroupBox.Controls.Add(this.LowLimitLabel);
            this.LimitationGroupBox.Controls.Add(this.HighLimitTextBox);
            this.LimitationGroupBox.Controls.Add(this.HighLimitLabel);
            this.LimitationGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Plain;
            this.LimitationGroupBox.LineColor = this.LimitationGroupBox.BackColor;
            this.LimitationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.LimitationGroupBox.Name = "LimitationGroupBox";
            this.LimitationGroupBox.Size = new System.Drawing.Size(504, 84);
            this.LimitationGroupBox.TabIndex = 0;
            this.LimitationGroupBox.TabStop = false;
            this.LimitationGroupBox.Text = "Limitation";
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
            // LowLimitLabel
            // 
            this.LowLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.LowLimitLabel.Location = new System.Drawing.Point(1, 54);
            this.LowLimitLabel.Name = "LowLimitLabel";
            this.LowLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.LowLimitLabel.Size = new System.Drawing.Size(195, 18);
            this.LowLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.LowLimitLabel.TabIndex = 2;
            this.LowLimitLabel.Tag = "LMN_LLM?Configuration?Label";
            this.LowLimitLabel.Text = "Low limit:";
            this.LowLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // HighLimitLabel
            // 
            this.HighLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.HighLimitLabel.Location = new System.Drawing.Point(1, 30);
            this.HighLimitLabel.Name = "HighLimitLabel";
            this.HighLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.HighLimitLabel.Size = new System.Drawing.Size(195, 18);
            this.HighLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.HighLimitLabel.TabIndex = 0;
            this.HighLimitLabel.Tag = "LMN_HLM?Configuration?Label";
            this.HighLimitLabel.Text = "High limit:";
            this.HighLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ScalingGroupBox
            // 
            this.ScalingGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ScalingGroupBox.Controls.Add(this.OffsetTextBox);
            this.ScalingGroupBox.Controls.Add(this.OffsetLabel);
            this.ScalingGroupBox.Controls.Add(this.FactorLabel);
            this.ScalingGroupBox.Controls.Add(this.FactorTextBox);
            this.ScalingGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Plain;
            this.ScalingGroupBox.LineColor = this.ScalingGroupBox.BackColor;
            this.ScalingGroupBox.Location = new System.Drawing.Point(12, 108);
            this.ScalingGroupBox.Name = "ScalingGroupBox";
            this.ScalingGroupBox.Size = new System.Drawing.Size(504, 84);
            this.ScalingGroupBox.TabIndex = 1;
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
            this.OffsetTextBox.Tag = "LMN_OFFS?Configuration";
            this.OffsetTextBox.Text = "";
            // 
            // OffsetLabel
            // 
            this.OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.OffsetLabel.Location = new System.Drawing.Point(1, 54);
            this.OffsetLabel.Name = "OffsetLabel";
            this.OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.OffsetLabel.Size = new System.Drawing.Size(195, 18);
            this.OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.OffsetLabel.TabIndex = 2;
            this.OffsetLabel.Tag = "LMN_OFFS?Configuration?Label";
            this.OffsetLabel.Text = "Offset:";
            this.OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FactorLabel
            // 
            this.FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.FactorLabel.Location = new System.Drawing.Point(1, 30);
            this.FactorLabel.Name = "FactorLabel";
            this.FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.FactorLabel.Size = new System.Drawing.Size(195, 18);
            this.FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.FactorLabel.TabIndex = 0;
            this.FactorLabel.Tag = "LMN_FAC?Configuration?Label";
            this.FactorLabel.Text = "Factor:";
            this.FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // PulseGeneratorGroupBox
            // 
            this.PulseGeneratorGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PulseGeneratorGroupBox.Controls.Add(this.PeriodTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumPulseBreakTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.SampleTimeTextBox);
            this.PulseGeneratorGroupBox.Controls.Add(this.SampleTimeLabel);
            this.PulseGeneratorGroupBox.Controls.Add(this.PeriodTimeLabel);
            this.PulseGeneratorGroupBox.Controls.Add(this.MinimumPulseBreakTimeLabel);
            this.PulseGeneratorGroupBox.Controls.Add(this.EnableCheckBox);
            this.PulseGeneratorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Plain;
            this.PulseGeneratorGroupBox.LineColor = this.PulseGeneratorGroupBox.BackColor;
            this.PulseGeneratorGroupBox.Location = new System.Drawing.Point(12, 204);
            this.PulseGeneratorGroupBox.Name = "PulseGeneratorGroupBox";
            this.PulseGeneratorGroupBox.Size = new System.Drawing.Size(504, 132);
            this.PulseGeneratorGroupBox.TabIndex = 2;
            this.PulseGeneratorGroupBox.TabStop = false;
            this.PulseGeneratorGroupBox.Text = "Pulse generator";
            // 
            // PeriodTimeTextBox
            // 
            this.PeriodTimeTextBox.Location = new System.Drawing.Point(204, 102);
            this.PeriodTimeTextBox.Name = "PeriodTimeTextBox";
            this.PeriodTimeTextBox.ShouldValidateValue = true;
            this.PeriodTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.PeriodTimeTextBox.TabIndex = 6;
            this.PeriodTimeTextBox.Tag = "PER_TM?Configuration";
            this.PeriodTimeTextBox.Text = "";
            // 
            // MinimumPulseBreakTimeTextBox
            // 
            this.MinimumPulseBreakTimeTextBox.Location = new System.Drawing.Point(204, 78);
            this.MinimumPulseBreakTimeTextBox.Name = "MinimumPulseBreakTimeTextBox";
            this.MinimumPulseBreakTimeTextBox.ShouldValidateValue = true;
            this.MinimumPulseBreakTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.MinimumPulseBreakTimeTextBox.TabIndex = 4;
            this.MinimumPulseBreakTimeTextBox.Tag = "P_B_TM?Configuration";
            this.MinimumPulseBreakTimeTextBox.Text = "";
            // 
            // SampleTimeTextBox
            // 
            this.SampleTimeTextBox.Location = new System.Drawing.Point(204, 54);
            this.SampleTimeTextBox.Name = "SampleTimeTextBox";
            this.SampleTimeTextBox.ShouldValidateValue = true;
            this.SampleTimeTextBox.Size = new System.Drawing.Size(258, 18);
            this.SampleTimeTextBox.TabIndex = 2;
            this.SampleTimeTextBox.Tag = "CYCLE_P?Configuration";
            this.SampleTimeTextBox.Text = "";
            // 
            // SampleTimeLabel
            // 
            this.SampleTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.SampleTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.SampleTimeLabel.Location = new System.Drawing.Point(1, 39);
            this.SampleTimeLabel.Name = "SampleTimeLabel";
            this.SampleTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.SampleTimeLabel.Size = new System.Drawing.Size(195, 30);
            this.SampleTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.SampleTimeLabel.TabIndex = 1;
            this.SampleTimeLabel.Tag = "CYCLE_P?Configuration?Label";
            this.SampleTimeLabel.Text = "Sample time:";
            this.SampleTimeLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // PeriodTimeLabel
            // 
            this.PeriodTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.PeriodTimeLabel.Location = new System.Drawing.Point(1, 102);
            this.PeriodTimeLabel.Name = "PeriodTimeLabel";
            this.PeriodTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.PeriodTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.PeriodTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.PeriodTimeLabel.TabIndex = 5;
            this.PeriodTimeLabel.Tag = "PER_TM?Configuration?Label";
            this.PeriodTimeLabel.Text = "Period time:";
            this.PeriodTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MinimumPulseBreakTimeLabel
            // 
            this.MinimumPulseBreakTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.MinimumPulseBreakTimeLabel.Location = new System.Drawing.Point(1, 78);
            this.MinimumPulseBreakTimeLabel.Name = "MinimumPulseBreakTimeLabel";
            this.MinimumPulseBreakTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.MinimumPulseBreakTimeLabel.Size = new System.Drawing.Size(195, 18);
            this.MinimumPulseBreakTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NoChanges;
            this.MinimumPulseBreakTimeLabel.TabIndex = 3;
            this.MinimumPulseBreakTimeLabel.Tag = "P_B_TM?Configuration?Label";
            this.MinimumPulseBreakTimeLabel.Text = "Minimum pulse/break time:";
            this.MinimumPulseBreakTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
            this.EnableCheckBox.AutoSize = true;
            this.EnableCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.EnableCheckBox.Location = new System.Drawing.Point(204, 30);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.ReadOnly = false;
            this.EnableCheckBox.Size = new System.Drawing.Size(15, 15);
            this.EnableCheckBox.TabIndex = 0;
            this.EnableCheckBox.Tag = "PULSE_ON?Configuration";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ManipulatedValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.PulseGeneratorGroupBox);
            this.Controls.Add(this.ScalingGroupBox);
            this.Controls.Add(this.LimitationGroupBox);
            this.Name = "ManipulatedValue";
            this.Size = new System.Drawing.Size(529, 351);
            this.LimitationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighLimitTextBox)).EndInit();
            this.ScalingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).EndInit();
            this.PulseGeneratorGroupBox.ResumeLayout(false);
            this.PulseGeneratorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumPulseBreakTimeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTimeTextBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
