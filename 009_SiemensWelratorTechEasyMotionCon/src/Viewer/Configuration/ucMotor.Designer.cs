namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration {
    partial class ucMotor {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMotor));
            this.positionRasterGroupBox1 = new Siemens.Automation.UI.Controls.GroupBox();
            this.cbDrivePolarity = new Siemens.Automation.UI.Controls.ComboBox();
            this.tbOffsetCompensation = new Siemens.Automation.UI.Controls.TextBox();
            this.tbReferenceForMaxAxisVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.tbReferenceValueForFullSpeed = new Siemens.Automation.UI.Controls.TextBox();
            this.labelDrivePolarity = new Siemens.Automation.UI.Controls.Label();
            this.labelOffsetCompensation = new Siemens.Automation.UI.Controls.Label();
            this.labelReferenceForMaxAxisVelocity = new Siemens.Automation.UI.Controls.Label();
            this.labelReferenceValueForFullSpeed = new Siemens.Automation.UI.Controls.Label();
            this.positionRasterGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbOffsetCompensation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbReferenceForMaxAxisVelocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbReferenceValueForFullSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox1
            // 
            this.positionRasterGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.Controls.Add(this.cbDrivePolarity);
            this.positionRasterGroupBox1.Controls.Add(this.tbOffsetCompensation);
            this.positionRasterGroupBox1.Controls.Add(this.tbReferenceForMaxAxisVelocity);
            this.positionRasterGroupBox1.Controls.Add(this.tbReferenceValueForFullSpeed);
            this.positionRasterGroupBox1.Controls.Add(this.labelDrivePolarity);
            this.positionRasterGroupBox1.Controls.Add(this.labelOffsetCompensation);
            this.positionRasterGroupBox1.Controls.Add(this.labelReferenceForMaxAxisVelocity);
            this.positionRasterGroupBox1.Controls.Add(this.labelReferenceValueForFullSpeed);
            this.positionRasterGroupBox1.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.GROUPBOX_NORMAL;
            this.positionRasterGroupBox1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.LineWeight = 0;
            this.positionRasterGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.positionRasterGroupBox1.Name = "positionRasterGroupBox1";
            this.positionRasterGroupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.positionRasterGroupBox1.Size = new System.Drawing.Size(672, 126);
            this.positionRasterGroupBox1.TabIndex = 0;
            this.positionRasterGroupBox1.TabStop = false;
            // 
            // cbDrivePolarity
            // 
            this.cbDrivePolarity.AccessibleName = "acCbDrivePolarity";
            this.cbDrivePolarity.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Normal;
            this.cbDrivePolarity.DisplayContextMenu = true;
            this.cbDrivePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDrivePolarity.FormattingEnabled = true;
            this.cbDrivePolarity.ImageList = null;
            this.cbDrivePolarity.ItemHeight = 12;
            this.cbDrivePolarity.Location = new System.Drawing.Point(318, 96);
            this.cbDrivePolarity.MaxDropDownItems = 12;
            this.cbDrivePolarity.MouseHover = false;
            this.cbDrivePolarity.MultiLanguageText = null;
            this.cbDrivePolarity.Name = "cbDrivePolarity";
            this.cbDrivePolarity.PromptText = null;
            this.cbDrivePolarity.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbDrivePolarity.SeparatorsList")));
            this.cbDrivePolarity.ShowPromptText = false;
            this.cbDrivePolarity.ShowUnitText = false;
            this.cbDrivePolarity.Size = new System.Drawing.Size(180, 18);
            this.cbDrivePolarity.TabIndex = 7;
            this.cbDrivePolarity.Tag = "Ax.PolarityDrive?Configuration";
            this.cbDrivePolarity.UnitText = null;
            // 
            // tbOffsetCompensation
            // 
            this.tbOffsetCompensation.AccessibleName = "acTbOffsetCompensation";
            this.tbOffsetCompensation.Location = new System.Drawing.Point(318, 72);
            this.tbOffsetCompensation.Name = "tbOffsetCompensation";
            this.tbOffsetCompensation.ShouldValidateValue = false;
            this.tbOffsetCompensation.Size = new System.Drawing.Size(180, 18);
            this.tbOffsetCompensation.TabIndex = 6;
            this.tbOffsetCompensation.Tag = "Ax.OffsetCompensation?Configuration";
            this.tbOffsetCompensation.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources.textBoxMaxAxisVelocity2Text;
            // 
            // tbReferenceForMaxAxisVelocity
            // 
            this.tbReferenceForMaxAxisVelocity.AccessibleName = "acTbReferenceForMaxAxisVelocity";
            this.tbReferenceForMaxAxisVelocity.Location = new System.Drawing.Point(318, 48);
            this.tbReferenceForMaxAxisVelocity.Name = "tbReferenceForMaxAxisVelocity";
            this.tbReferenceForMaxAxisVelocity.ShouldValidateValue = false;
            this.tbReferenceForMaxAxisVelocity.Size = new System.Drawing.Size(180, 18);
            this.tbReferenceForMaxAxisVelocity.TabIndex = 5;
            this.tbReferenceForMaxAxisVelocity.Tag = "Ax.DriveInputAtMaxVel?Configuration";
            this.tbReferenceForMaxAxisVelocity.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources.textBoxMaxAxisVelocity2Text;
            // 
            // tbReferenceValueForFullSpeed
            // 
            this.tbReferenceValueForFullSpeed.AccessibleName = "acTbReferenceValueForFullSpeed";
            this.tbReferenceValueForFullSpeed.Location = new System.Drawing.Point(318, 24);
            this.tbReferenceValueForFullSpeed.Name = "tbReferenceValueForFullSpeed";
            this.tbReferenceValueForFullSpeed.ShouldValidateValue = false;
            this.tbReferenceValueForFullSpeed.Size = new System.Drawing.Size(180, 18);
            this.tbReferenceValueForFullSpeed.TabIndex = 4;
            this.tbReferenceValueForFullSpeed.Tag = "Ax.DriveInputAt100?Configuration";
            this.tbReferenceValueForFullSpeed.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources.textBoxMaxAxisVelocity2Text;
            // 
            // labelDrivePolarity
            // 
            this.labelDrivePolarity.AccessibleName = "acLabelDrivePolarity";
            this.labelDrivePolarity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.labelDrivePolarity.Location = new System.Drawing.Point(18, 96);
            this.labelDrivePolarity.Name = "labelDrivePolarity";
            this.labelDrivePolarity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Tag;
            this.labelDrivePolarity.Size = new System.Drawing.Size(294, 18);
            this.labelDrivePolarity.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelDrivePolarity.TabIndex = 3;
            this.labelDrivePolarity.Tag = "Ax.PolarityDrive?Configuration?PlainLabel";
            this.labelDrivePolarity.Text = "labelDrivePolarity";
            this.labelDrivePolarity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOffsetCompensation
            // 
            this.labelOffsetCompensation.AccessibleName = "acLabelOffsetCompensation";
            this.labelOffsetCompensation.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.labelOffsetCompensation.Location = new System.Drawing.Point(18, 72);
            this.labelOffsetCompensation.Name = "labelOffsetCompensation";
            this.labelOffsetCompensation.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Tag;
            this.labelOffsetCompensation.Size = new System.Drawing.Size(294, 18);
            this.labelOffsetCompensation.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelOffsetCompensation.TabIndex = 2;
            this.labelOffsetCompensation.Tag = "Ax.OffsetCompensation?Configuration?PlainLabel";
            this.labelOffsetCompensation.Text = "labelOffsetCompensation";
            this.labelOffsetCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelReferenceForMaxAxisVelocity
            // 
            this.labelReferenceForMaxAxisVelocity.AccessibleName = "acLabelReferenceForMaxAxisVelocity";
            this.labelReferenceForMaxAxisVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.labelReferenceForMaxAxisVelocity.Location = new System.Drawing.Point(18, 48);
            this.labelReferenceForMaxAxisVelocity.Name = "labelReferenceForMaxAxisVelocity";
            this.labelReferenceForMaxAxisVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Tag;
            this.labelReferenceForMaxAxisVelocity.Size = new System.Drawing.Size(294, 18);
            this.labelReferenceForMaxAxisVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelReferenceForMaxAxisVelocity.TabIndex = 1;
            this.labelReferenceForMaxAxisVelocity.Tag = "Ax.DriveInputAtMaxVel?Configuration?PlainLabel";
            this.labelReferenceForMaxAxisVelocity.Text = "labelReferenceForMaxAxisVelocity";
            this.labelReferenceForMaxAxisVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelReferenceValueForFullSpeed
            // 
            this.labelReferenceValueForFullSpeed.AccessibleName = "acLabelReferenceValueForFullSpeed";
            this.labelReferenceValueForFullSpeed.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.labelReferenceValueForFullSpeed.Location = new System.Drawing.Point(18, 24);
            this.labelReferenceValueForFullSpeed.Name = "labelReferenceValueForFullSpeed";
            this.labelReferenceValueForFullSpeed.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Tag;
            this.labelReferenceValueForFullSpeed.Size = new System.Drawing.Size(294, 18);
            this.labelReferenceValueForFullSpeed.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelReferenceValueForFullSpeed.TabIndex = 0;
            this.labelReferenceValueForFullSpeed.Tag = "Ax.DriveInputAt100?Configuration?PlainLabel";
            this.labelReferenceValueForFullSpeed.Text = "labelReferenceValueForFullSpeed";
            this.labelReferenceValueForFullSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucMotor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox1);
            this.Name = "ucMotor";
            this.Size = new System.Drawing.Size(696, 150);
            this.positionRasterGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbOffsetCompensation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbReferenceForMaxAxisVelocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbReferenceValueForFullSpeed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox positionRasterGroupBox1;
        private Siemens.Automation.UI.Controls.Label labelReferenceForMaxAxisVelocity;
        private Siemens.Automation.UI.Controls.Label labelReferenceValueForFullSpeed;
        private Siemens.Automation.UI.Controls.Label labelDrivePolarity;
        private Siemens.Automation.UI.Controls.Label labelOffsetCompensation;
        private Siemens.Automation.UI.Controls.ComboBox cbDrivePolarity;
        private Siemens.Automation.UI.Controls.TextBox tbOffsetCompensation;
        private Siemens.Automation.UI.Controls.TextBox tbReferenceForMaxAxisVelocity;
        private Siemens.Automation.UI.Controls.TextBox tbReferenceValueForFullSpeed;
    }
}
