using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Siemens.Automation.ObjectFrame;


namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    partial class ErrorSignalCreation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorSignalCreation));
            this.ProcessValueGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.SensorTypeLabel = new Siemens.Automation.UI.Controls.Label();
            this.ProcessValueSourceLabel = new Siemens.Automation.UI.Controls.Label();
            this.ProcessValueSourceComboBox = new Siemens.Automation.UI.Controls.ComboBox();
            this.SensorTypeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
            this.ScalingGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.OffsetTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.OffsetLabel = new Siemens.Automation.UI.Controls.Label();
            this.FactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.FactorLabel = new Siemens.Automation.UI.Controls.Label();
            this.ErrorSignalGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.DeadBandWidthTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.DeadBandWidthLabel = new Siemens.Automation.UI.Controls.Label();
            this.ProcessValueGroupBox.SuspendLayout();
            this.ScalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).BeginInit();
            this.ErrorSignalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeadBandWidthTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ProcessValueGroupBox
            // 
            this.ProcessValueGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ProcessValueGroupBox.Controls.Add(this.SensorTypeLabel);
            this.ProcessValueGroupBox.Controls.Add(this.ProcessValueSourceLabel);
            this.ProcessValueGroupBox.Controls.Add(this.ProcessValueSourceComboBox);
            this.ProcessValueGroupBox.Controls.Add(this.SensorTypeComboBox);
            this.ProcessValueGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Standard;
            this.ProcessValueGroupBox.LineColor = this.ProcessValueGroupBox.BackColor;
            this.ProcessValueGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ProcessValueGroupBox.Name = "ProcessValueGroupBox";
            this.ProcessValueGroupBox.Size = new System.Drawing.Size(504, 84);
            this.ProcessValueGroupBox.TabIndex = 0;
            this.ProcessValueGroupBox.TabStop = false;
            this.ProcessValueGroupBox.Text = "Process value";
            // 
            // SensorTypeLabel
            // 
            this.SensorTypeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line_2;
            this.SensorTypeLabel.Location = new System.Drawing.Point(1, 54);
            this.SensorTypeLabel.Name = "SensorTypeLabel";
            this.SensorTypeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Forms;
            this.SensorTypeLabel.Size = new System.Drawing.Size(195, 18);
            this.SensorTypeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.EnglishStyle;
            this.SensorTypeLabel.TabIndex = 2;
            this.SensorTypeLabel.Tag = "PER_MODE?Configuration?Label";
            this.SensorTypeLabel.Text = "Input:";
            this.SensorTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProcessValueSourceLabel
            // 
            this.ProcessValueSourceLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line_2;
            this.ProcessValueSourceLabel.Location = new System.Drawing.Point(1, 30);
            this.ProcessValueSourceLabel.Name = "ProcessValueSourceLabel";
            this.ProcessValueSourceLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Forms;
            this.ProcessValueSourceLabel.Size = new System.Drawing.Size(195, 18);
            this.ProcessValueSourceLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.EnglishStyle;
            this.ProcessValueSourceLabel.TabIndex = 0;
            this.ProcessValueSourceLabel.Tag = "PVPER_ON?Configuration?Label";
            this.ProcessValueSourceLabel.Text = "Source:";
            this.ProcessValueSourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProcessValueSourceComboBox
            // 
            this.ProcessValueSourceComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Width_Based_On_Longest_ListItem;
            this.ProcessValueSourceComboBox.DisplayContextMenu = true;
            this.ProcessValueSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProcessValueSourceComboBox.FormattingEnabled = true;
            this.ProcessValueSourceComboBox.ImageList = null;
            this.ProcessValueSourceComboBox.ItemHeight = 12;
            this.ProcessValueSourceComboBox.Location = new System.Drawing.Point(204, 30);
            this.ProcessValueSourceComboBox.MaxDropDownItems = 12;
            this.ProcessValueSourceComboBox.MouseHover = false;
            this.ProcessValueSourceComboBox.MultiLanguageText = null;
            this.ProcessValueSourceComboBox.Name = "ProcessValueSourceComboBox";
            this.ProcessValueSourceComboBox.PromptText = null;
            this.ProcessValueSourceComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("ProcessValueSourceComboBox.SeparatorsList")));
            this.ProcessValueSourceComboBox.ShowPromptText = false;
            this.ProcessValueSourceComboBox.ShowUnitText = false;
            this.ProcessValueSourceComboBox.Size = new System.Drawing.Size(258, 18);
            this.ProcessValueSourceComboBox.TabIndex = 1;
            this.ProcessValueSourceComboBox.Tag = "PVPER_ON?Configuration";
            this.ProcessValueSourceComboBox.UnitText = null;
            // 
            // SensorTypeComboBox
            // 
            this.SensorTypeComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Width_Based_On_Longest_ListItem;
            this.SensorTypeComboBox.DisplayContextMenu = true;
            this.SensorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SensorTypeComboBox.FormattingEnabled = true;
            this.SensorTypeComboBox.ImageList = null;
            this.SensorTypeComboBox.ItemHeight = 12;
            this.SensorTypeComboBox.Location = new System.Drawing.Point(204, 54);
            this.SensorTypeComboBox.MaxDropDownItems = 12;
            this.SensorTypeComboBox.MouseHover = false;
            this.SensorTypeComboBox.MultiLanguageText = null;
            this.SensorTypeComboBox.Name = "SensorTypeComboBox";
            this.SensorTypeComboBox.PromptText = null;
            this.SensorTypeComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SensorTypeComboBox.SeparatorsList")));
            this.SensorTypeComboBox.ShowPromptText = false;
            this.SensorTypeComboBox.ShowUnitText = false;
            this.SensorTypeComboBox.Size = new System.Drawing.Size(258, 18);
            this.SensorTypeComboBox.TabIndex = 3;
            this.SensorTypeComboBox.Tag = "PER_MODE?Configuration";
            this.SensorTypeComboBox.UnitText = null;
            // 
            // ScalingGroupBox
            // 
            this.ScalingGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ScalingGroupBox.Controls.Add(this.OffsetTextBox);
            this.ScalingGroupBox.Controls.Add(this.OffsetLabel);
            this.ScalingGroupBox.Controls.Add(this.FactorTextBox);
            this.ScalingGroupBox.Controls.Add(this.FactorLabel);
            this.ScalingGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Standard;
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
            this.OffsetTextBox.Tag = "PV_OFFS?Configuration";
            this.OffsetTextBox.Text = "";
            // 
            // OffsetLabel
            // 
            this.OffsetLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line_2;
            this.OffsetLabel.Location = new System.Drawing.Point(1, 54);
            this.OffsetLabel.Name = "OffsetLabel";
            this.OffsetLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Forms;
            this.OffsetLabel.Size = new System.Drawing.Size(195, 18);
            this.OffsetLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.EnglishStyle;
            this.OffsetLabel.TabIndex = 2;
            this.OffsetLabel.Tag = "PV_OFFS?Configuration?Label";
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
            this.FactorTextBox.Tag = "PV_FAC?Configuration";
            this.FactorTextBox.Text = "";
            // 
            // FactorLabel
            // 
            this.FactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line_2;
            this.FactorLabel.Location = new System.Drawing.Point(1, 30);
            this.FactorLabel.Name = "FactorLabel";
            this.FactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Forms;
            this.FactorLabel.Size = new System.Drawing.Size(195, 18);
            this.FactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.EnglishStyle;
            this.FactorLabel.TabIndex = 0;
            this.FactorLabel.Tag = "PV_FAC?Configuration?Label";
            this.FactorLabel.Text = "Factor:";
            this.FactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ErrorSignalGroupBox
            // 
            this.ErrorSignalGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthTextBox);
            this.ErrorSignalGroupBox.Controls.Add(this.DeadBandWidthLabel);
            this.ErrorSignalGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Standard;
            this.ErrorSignalGroupBox.LineColor = this.ErrorSignalGroupBox.BackColor;
            this.ErrorSignalGroupBox.Location = new System.Drawing.Point(12, 204);
            this.ErrorSignalGroupBox.Name = "ErrorSignalGroupBox";
            this.ErrorSignalGroupBox.Size = new System.Drawing.Size(504, 60);
            this.ErrorSignalGroupBox.TabIndex = 2;
            this.ErrorSignalGroupBox.TabStop = false;
            this.ErrorSignalGroupBox.Text = "Error signal";
            // 
            // DeadBandWidthTextBox
            // 
            this.DeadBandWidthTextBox.Location = new System.Drawing.Point(204, 30);
            this.DeadBandWidthTextBox.Name = "DeadBandWidthTextBox";
            this.DeadBandWidthTextBox.ShouldValidateValue = true;
            this.DeadBandWidthTextBox.Size = new System.Drawing.Size(258, 18);
            this.DeadBandWidthTextBox.TabIndex = 1;
            this.DeadBandWidthTextBox.Tag = "DEADB_W?Configuration";
            this.DeadBandWidthTextBox.Text = "";
            // 
            // DeadBandWidthLabel
            // 
            this.DeadBandWidthLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line_2;
            this.DeadBandWidthLabel.Location = new System.Drawing.Point(1, 30);
            this.DeadBandWidthLabel.Name = "DeadBandWidthLabel";
            this.DeadBandWidthLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Forms;
            this.DeadBandWidthLabel.Size = new System.Drawing.Size(195, 18);
            this.DeadBandWidthLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.EnglishStyle;
            this.DeadBandWidthLabel.TabIndex = 0;
            this.DeadBandWidthLabel.Tag = "DEADB_W?Configuration?Label";
            this.DeadBandWidthLabel.Text = "Dead band width:";
            this.DeadBandWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ErrorSignalCreation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ErrorSignalGroupBox);
            this.Controls.Add(this.ScalingGroupBox);
            this.Controls.Add(this.ProcessValueGroupBox);
            this.Name = "ErrorSignalCreation";
            this.Size = new System.Drawing.Size(528, 277);
            this.ProcessValueGroupBox.ResumeLayout(false);
            this.ScalingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorTextBox)).EndInit();
            this.ErrorSignalGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DeadBandWidthTextBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox ProcessValueGroupBox;
        private Siemens.Automation.UI.Controls.Label SensorTypeLabel;
        private Siemens.Automation.UI.Controls.Label ProcessValueSourceLabel;
        private Siemens.Automation.UI.Controls.ComboBox SensorTypeComboBox;
        private Siemens.Automation.UI.Controls.ComboBox ProcessValueSourceComboBox;
        private Siemens.Automation.UI.Controls.GroupBox ScalingGroupBox;
        private Siemens.Automation.UI.Controls.TextBox OffsetTextBox;
        private Siemens.Automation.UI.Controls.Label OffsetLabel;
        private Siemens.Automation.UI.Controls.TextBox FactorTextBox;
        private Siemens.Automation.UI.Controls.Label FactorLabel;
        private Siemens.Automation.UI.Controls.GroupBox ErrorSignalGroupBox;
        private Siemens.Automation.UI.Controls.TextBox DeadBandWidthTextBox;
        private Siemens.Automation.UI.Controls.Label DeadBandWidthLabel;
    }
}
