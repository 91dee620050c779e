using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    partial class ucEncoder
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucEncoder));
            this.labelStepsPerEncoderRevolution = new Siemens.Automation.UI.Controls.Label();
            this.labelNumberOfEncoderRevolutions = new Siemens.Automation.UI.Controls.Label();
            this.labelAxisDistanceOfEncoderRevolution = new Siemens.Automation.UI.Controls.Label();
            this.tbStepsPerEncoderRevolution = new Siemens.Automation.UI.Controls.TextBox();
            this.tbNumberOfEncoderRevolutions = new Siemens.Automation.UI.Controls.TextBox();
            this.tbAxisDistanceOfEncoderRevolution = new Siemens.Automation.UI.Controls.TextBox();
            this.labelEncoderPolarity = new Siemens.Automation.UI.Controls.Label();
            this.cbEncoderPolarity = new Siemens.Automation.UI.Controls.ComboBox();
            this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepsPerEncoderRevolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumberOfEncoderRevolutions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisDistanceOfEncoderRevolution)).BeginInit();
            this.gbGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStepsPerEncoderRevolution
            // 
            this.labelStepsPerEncoderRevolution.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelStepsPerEncoderRevolution.Location = new System.Drawing.Point(18, 24);
            this.labelStepsPerEncoderRevolution.Name = "labelStepsPerEncoderRevolution";
            this.labelStepsPerEncoderRevolution.SchemaType = Siemens.Automation.UI.Controls.SchemaType.English;
            this.labelStepsPerEncoderRevolution.Size = new System.Drawing.Size(294, 18);
            this.labelStepsPerEncoderRevolution.Style = Siemens.Automation.UI.Controls.LabelStyle.SuperScript;
            this.labelStepsPerEncoderRevolution.TabIndex = 0;
            this.labelStepsPerEncoderRevolution.Text = "labelStepsPerEncoderRevolution";
            this.labelStepsPerEncoderRevolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelStepsPerEncoderRevolution.Tag = "Ax.StepsPerRev?Configuration?PlainLabel";
            // 
            // labelNumberOfEncoderRevolutions
            // 
            this.labelNumberOfEncoderRevolutions.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelNumberOfEncoderRevolutions.Location = new System.Drawing.Point(18, 48);
            this.labelNumberOfEncoderRevolutions.Name = "labelNumberOfEncoderRevolutions";
            this.labelNumberOfEncoderRevolutions.SchemaType = Siemens.Automation.UI.Controls.SchemaType.English;
            this.labelNumberOfEncoderRevolutions.Size = new System.Drawing.Size(294, 18);
            this.labelNumberOfEncoderRevolutions.Style = Siemens.Automation.UI.Controls.LabelStyle.SuperScript;
            this.labelNumberOfEncoderRevolutions.TabIndex = 1;
            this.labelNumberOfEncoderRevolutions.Text = "labelNumberOfEncoderRevolutions";
            this.labelNumberOfEncoderRevolutions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelNumberOfEncoderRevolutions.Tag = "Ax.NumberRevs?Configuration?PlainLabel";
            // 
            // labelAxisDistanceOfEncoderRevolution
            // 
            this.labelAxisDistanceOfEncoderRevolution.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelAxisDistanceOfEncoderRevolution.Location = new System.Drawing.Point(18, 72);
            this.labelAxisDistanceOfEncoderRevolution.Name = "labelAxisDistanceOfEncoderRevolution";
            this.labelAxisDistanceOfEncoderRevolution.SchemaType = Siemens.Automation.UI.Controls.SchemaType.English;
            this.labelAxisDistanceOfEncoderRevolution.Size = new System.Drawing.Size(294, 18);
            this.labelAxisDistanceOfEncoderRevolution.Style = Siemens.Automation.UI.Controls.LabelStyle.SuperScript;
            this.labelAxisDistanceOfEncoderRevolution.TabIndex = 2;
            this.labelAxisDistanceOfEncoderRevolution.Text = "labelAxisDistanceOfEncoderRevolution";
            this.labelAxisDistanceOfEncoderRevolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelAxisDistanceOfEncoderRevolution.Tag = "Ax.DisplacementPerRev?Configuration?PlainLabel";
            // 
            // tbStepsPerEncoderRevolution
            // 
            this.tbStepsPerEncoderRevolution.AccessibleName = "acTbStepsPerEncoderRevolution";
            this.tbStepsPerEncoderRevolution.Location = new System.Drawing.Point(318, 24);
            this.tbStepsPerEncoderRevolution.Name = "tbStepsPerEncoderRevolution";
            this.tbStepsPerEncoderRevolution.ShouldValidateValue = true;
            this.tbStepsPerEncoderRevolution.Size = new System.Drawing.Size(180, 18);
            this.tbStepsPerEncoderRevolution.TabIndex = 3;
            this.tbStepsPerEncoderRevolution.Text = WiringTestResources.labelWiringTestResultsToolTip;
            this.tbStepsPerEncoderRevolution.Tag = "Ax.StepsPerRev?Configuration";
            // 
            // tbNumberOfEncoderRevolutions
            // 
            this.tbNumberOfEncoderRevolutions.AccessibleName = "acTbNumberOfEncoderRevolutions";
            this.tbNumberOfEncoderRevolutions.Location = new System.Drawing.Point(318, 48);
            this.tbNumberOfEncoderRevolutions.Name = "tbNumberOfEncoderRevolutions";
            this.tbNumberOfEncoderRevolutions.ShouldValidateValue = true;
            this.tbNumberOfEncoderRevolutions.Size = new System.Drawing.Size(180, 18);
            this.tbNumberOfEncoderRevolutions.TabIndex = 4;
            this.tbNumberOfEncoderRevolutions.Text = WiringTestResources.labelWiringTestResultsToolTip;
            this.tbNumberOfEncoderRevolutions.Tag = "Ax.NumberRevs?Configuration";
            // 
            // tbAxisDistanceOfEncoderRevolution
            // 
            this.tbAxisDistanceOfEncoderRevolution.AccessibleName = "acTbAxisDistanceOfEncoderRevolution";
            this.tbAxisDistanceOfEncoderRevolution.Location = new System.Drawing.Point(318, 72);
            this.tbAxisDistanceOfEncoderRevolution.Name = "tbAxisDistanceOfEncoderRevolution";
            this.tbAxisDistanceOfEncoderRevolution.ShouldValidateValue = true;
            this.tbAxisDistanceOfEncoderRevolution.Size = new System.Drawing.Size(180, 18);
            this.tbAxisDistanceOfEncoderRevolution.TabIndex = 5;
            this.tbAxisDistanceOfEncoderRevolution.Text = WiringTestResources.labelWiringTestResultsToolTip;
            this.tbAxisDistanceOfEncoderRevolution.Tag = "Ax.DisplacementPerRev?Configuration";
            // 
            // labelEncoderPolarity
            // 
            this.labelEncoderPolarity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelEncoderPolarity.Location = new System.Drawing.Point(18, 96);
            this.labelEncoderPolarity.Name = "labelEncoderPolarity";
            this.labelEncoderPolarity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.English;
            this.labelEncoderPolarity.Size = new System.Drawing.Size(294, 18);
            this.labelEncoderPolarity.Style = Siemens.Automation.UI.Controls.LabelStyle.SuperScript;
            this.labelEncoderPolarity.TabIndex = 7;
            this.labelEncoderPolarity.Text = "labelEncoderPolarity";
            this.labelEncoderPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelEncoderPolarity.Tag = "Ax.PolarityEncoder?Configuration?PlainLabel";
            // 
            // cbEncoderPolarity
            // 
            this.cbEncoderPolarity.AccessibleName = "acCbEncoderPolarity";
            this.cbEncoderPolarity.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Wide;
            this.cbEncoderPolarity.DisplayContextMenu = true;
            this.cbEncoderPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncoderPolarity.FormattingEnabled = true;
            this.cbEncoderPolarity.ImageList = null;
            this.cbEncoderPolarity.ItemHeight = 12;
            this.cbEncoderPolarity.Location = new System.Drawing.Point(318, 96);
            this.cbEncoderPolarity.MaxDropDownItems = 12;
            this.cbEncoderPolarity.MouseHover = false;
            this.cbEncoderPolarity.MultiLanguageText = null;
            this.cbEncoderPolarity.Name = "cbEncoderPolarity";
            this.cbEncoderPolarity.PromptText = null;
            this.cbEncoderPolarity.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbEncoderPolarity.SeparatorsList")));
            this.cbEncoderPolarity.ShowPromptText = false;
            this.cbEncoderPolarity.ShowUnitText = false;
            this.cbEncoderPolarity.Size = new System.Drawing.Size(180, 18);
            this.cbEncoderPolarity.TabIndex = 8;
            this.cbEncoderPolarity.UnitText = null;
            this.cbEncoderPolarity.Tag = "Ax.PolarityEncoder?Configuration";
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.cbEncoderPolarity);
            this.gbGroupBox.Controls.Add(this.labelEncoderPolarity);
            this.gbGroupBox.Controls.Add(this.tbAxisDistanceOfEncoderRevolution);
            this.gbGroupBox.Controls.Add(this.tbNumberOfEncoderRevolutions);
            this.gbGroupBox.Controls.Add(this.tbStepsPerEncoderRevolution);
            this.gbGroupBox.Controls.Add(this.labelAxisDistanceOfEncoderRevolution);
            this.gbGroupBox.Controls.Add(this.labelNumberOfEncoderRevolutions);
            this.gbGroupBox.Controls.Add(this.labelStepsPerEncoderRevolution);
            this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Lines;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = Siemens.Automation.UI.Controls.LineWeightCode.Thin;
            this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(672, 126);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // ucEncoder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "ucEncoder";
            this.Size = new System.Drawing.Size(696, 150);
            ((System.ComponentModel.ISupportInitialize)(this.tbStepsPerEncoderRevolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumberOfEncoderRevolutions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisDistanceOfEncoderRevolution)).EndInit();
            this.gbGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Siemens.Automation.UI.Controls.Label labelStepsPerEncoderRevolution;
        private Siemens.Automation.UI.Controls.Label labelNumberOfEncoderRevolutions;
        private Siemens.Automation.UI.Controls.Label labelAxisDistanceOfEncoderRevolution;
        private Siemens.Automation.UI.Controls.TextBox tbStepsPerEncoderRevolution;
        private Siemens.Automation.UI.Controls.TextBox tbNumberOfEncoderRevolutions;
        private Siemens.Automation.UI.Controls.TextBox tbAxisDistanceOfEncoderRevolution;
        private Siemens.Automation.UI.Controls.Label labelEncoderPolarity;
        private Siemens.Automation.UI.Controls.ComboBox cbEncoderPolarity;
        private Siemens.Automation.UI.Controls.GroupBox gbGroupBox;
    }
}
