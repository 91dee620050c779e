namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucReferenceAxisResult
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
            this.labelReferencePositionUnit = new Siemens.Automation.UI.Controls.Label();
            this.textBoxReferencePos = new Siemens.Automation.UI.Controls.TextBox();
            this.labelReferencePosition = new Siemens.Automation.UI.Controls.Label();
            this.labelReferenceresults = new Siemens.Automation.UI.Controls.Label();
            this.positionRasterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxReferencePos)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.labelReferencePositionUnit);
            this.positionRasterGroupBox.Controls.Add(this.textBoxReferencePos);
            this.positionRasterGroupBox.Controls.Add(this.labelReferencePosition);
            this.positionRasterGroupBox.Controls.Add(this.labelReferenceresults);
            this.positionRasterGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.EmphasizedGroup;
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 66);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // labelReferencePositionUnit
            // 
            this.labelReferencePositionUnit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelReferencePositionUnit.Location = new System.Drawing.Point(373, 24);
            this.labelReferencePositionUnit.Name = "labelReferencePositionUnit";
            this.labelReferencePositionUnit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SchemaTypeFree;
            this.labelReferencePositionUnit.Size = new System.Drawing.Size(80, 18);
            this.labelReferencePositionUnit.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelReferencePositionUnit.TabIndex = 3;
            this.labelReferencePositionUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxReferencePos
            // 
            this.textBoxReferencePos.Location = new System.Drawing.Point(267, 24);
            this.textBoxReferencePos.Name = "textBoxReferencePos";
            this.textBoxReferencePos.ShouldValidateValue = true;
            this.textBoxReferencePos.Size = new System.Drawing.Size(100, 18);
            this.textBoxReferencePos.TabIndex = 2;
            this.textBoxReferencePos.Text = "";
            this.textBoxReferencePos.Tag = "Ax.RefPoint?Configuration";
            // 
            // labelReferencePosition
            // 
            this.labelReferencePosition.AutoEllipsis = true;
            this.labelReferencePosition.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelReferencePosition.Location = new System.Drawing.Point(18, 24);
            this.labelReferencePosition.Name = "labelReferencePosition";
            this.labelReferencePosition.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SchemaTypeFree;
            this.labelReferencePosition.Size = new System.Drawing.Size(243, 18);
            this.labelReferencePosition.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelReferencePosition.TabIndex = 1;
            this.labelReferencePosition.Tag = "Ax.RefPoint?Configuration?PlainLabel";
            this.labelReferencePosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelReferenceresults
            // 
            this.labelReferenceresults.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelReferenceresults.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.labelReferenceresults.Location = new System.Drawing.Point(15, 0);
            this.labelReferenceresults.MultiLanguageText = Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelReferenceresultsText", typeof(Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.ReferenceAxisResources));
            this.labelReferenceresults.Name = "labelReferenceresults";
            this.labelReferenceresults.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SchemaTypeFree;
            this.labelReferenceresults.Size = new System.Drawing.Size(482, 18);
            this.labelReferenceresults.Style = Siemens.Automation.UI.Controls.LabelStyle.NoControlBackColor;
            this.labelReferenceresults.TabIndex = 0;
            this.labelReferenceresults.Tag = "LabelResultReferencePosition";
            // 
            // ucReferenceAxisResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucReferenceAxisResult";
            this.Size = new System.Drawing.Size(850, 66);
            this.positionRasterGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxReferencePos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Automation.UI.Controls.GroupBox positionRasterGroupBox;
        private Automation.UI.Controls.Label labelReferenceresults;
        private Automation.UI.Controls.Label labelReferencePosition;
        private Automation.UI.Controls.TextBox textBoxReferencePos;
        private Automation.UI.Controls.Label labelReferencePositionUnit;
    }
}
