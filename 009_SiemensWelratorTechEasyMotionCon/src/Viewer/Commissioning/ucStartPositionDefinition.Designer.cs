namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucStartPositionDefinition
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.positionRasterGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelStartPositionUnit = new Siemens.Automation.UI.Controls.Label();
            this.labelDefineStartPosition = new Siemens.Automation.UI.Controls.Label();
            this.labelStartPosition = new Siemens.Automation.UI.Controls.Label();
            this.textBoxStartPosition = new Siemens.Automation.UI.Controls.TextBox();
            this.positionRasterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStartPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.labelStartPositionUnit);
            this.positionRasterGroupBox.Controls.Add(this.labelDefineStartPosition);
            this.positionRasterGroupBox.Controls.Add(this.labelStartPosition);
            this.positionRasterGroupBox.Controls.Add(this.textBoxStartPosition);
            this.positionRasterGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.EmphasizedGroup;
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 80);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // labelStartPositionUnit
            // 
            this.labelStartPositionUnit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelStartPositionUnit.Location = new System.Drawing.Point(373, 26);
            this.labelStartPositionUnit.Name = "labelStartPositionUnit";
            this.labelStartPositionUnit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SchemaTypeFree;
            this.labelStartPositionUnit.Size = new System.Drawing.Size(80, 18);
            this.labelStartPositionUnit.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelStartPositionUnit.TabIndex = 22;
            this.labelStartPositionUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDefineStartPosition
            // 
            this.labelDefineStartPosition.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelDefineStartPosition.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelDefineStartPosition.Location = new System.Drawing.Point(15, 0);
            this.labelDefineStartPosition.MultiLanguageText = Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelDefineStartPositionText", typeof(Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.DistanceTestBeginResources));
            this.labelDefineStartPosition.Name = "labelDefineStartPosition";
            this.labelDefineStartPosition.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SectionTitle;
            this.labelDefineStartPosition.Size = new System.Drawing.Size(481, 18);
            this.labelDefineStartPosition.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelDefineStartPosition.TabIndex = 21;
            this.labelDefineStartPosition.Tag = "LabelDefineStartInput";
            // 
            // labelStartPosition
            // 
            this.labelStartPosition.AutoEllipsis = true;
            this.labelStartPosition.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelStartPosition.Location = new System.Drawing.Point(15, 26);
            this.labelStartPosition.MultiLanguageText = Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelStartPositionText", typeof(Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.DistanceTestBeginResources));
            this.labelStartPosition.Name = "labelStartPosition";
            this.labelStartPosition.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SectionTitle;
            this.labelStartPosition.Size = new System.Drawing.Size(246, 18);
            this.labelStartPosition.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelStartPosition.TabIndex = 19;
            this.labelStartPosition.Tag = "DistanceTestStartPosition?PlainLabel";
            this.labelStartPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxStartPosition
            // 
            this.textBoxStartPosition.Location = new System.Drawing.Point(267, 26);
            this.textBoxStartPosition.Name = "textBoxStartPosition";
            this.textBoxStartPosition.ShouldValidateValue = true;
            this.textBoxStartPosition.Size = new System.Drawing.Size(100, 18);
            this.textBoxStartPosition.TabIndex = 20;
            this.textBoxStartPosition.Text = "";
            this.textBoxStartPosition.Tag = "DistanceTestStartPosition";
            // 
            // ucStartPositionDefinition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucStartPositionDefinition";
            this.Size = new System.Drawing.Size(850, 80);
            this.positionRasterGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStartPosition)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Automation.UI.Controls.GroupBox positionRasterGroupBox;
        private Automation.UI.Controls.Label labelDefineStartPosition;
        private Automation.UI.Controls.Label labelStartPosition;
        private Automation.UI.Controls.TextBox textBoxStartPosition;
        private Automation.UI.Controls.Label labelStartPositionUnit;
    }
}
