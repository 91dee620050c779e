namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucVelocityTestResult
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen nach Gebrauch freigeben.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.positionRasterGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.lErmittelterWert = new Siemens.Automation.UI.Controls.Label();
            this.textBoxMaxAxisVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.lKonfigurierterWert = new Siemens.Automation.UI.Controls.Label();
            this.labelAxisVelParamUnit2 = new Siemens.Automation.UI.Controls.Label();
            this.labelAxisVelParamUnit = new Siemens.Automation.UI.Controls.Label();
            this.textBoxMaxAxisVelocity2 = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxisVelParam = new Siemens.Automation.UI.Controls.Label();
            this.buttonCheckIn = new Siemens.Automation.UI.Controls.Button();
            this.labelAcceptParam = new Siemens.Automation.UI.Controls.Label();
            this.labelVelocityTestResults = new Siemens.Automation.UI.Controls.Label();
            this.positionRasterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxAxisVelocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxAxisVelocity2)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.lErmittelterWert);
            this.positionRasterGroupBox.Controls.Add(this.textBoxMaxAxisVelocity);
            this.positionRasterGroupBox.Controls.Add(this.lKonfigurierterWert);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisVelParamUnit2);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisVelParamUnit);
            this.positionRasterGroupBox.Controls.Add(this.textBoxMaxAxisVelocity2);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisVelParam);
            this.positionRasterGroupBox.Controls.Add(this.buttonCheckIn);
            this.positionRasterGroupBox.Controls.Add(this.labelAcceptParam);
            this.positionRasterGroupBox.Controls.Add(this.labelVelocityTestResults);
            this.positionRasterGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Line;
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 170);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // lErmittelterWert
            // 
            this.lErmittelterWert.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.lErmittelterWert.Location = new System.Drawing.Point(15, 56);
            this.lErmittelterWert.Name = "lErmittelterWert";
            this.lErmittelterWert.SchemaType = Siemens.Automation.UI.Controls.SchemaType.General;
            this.lErmittelterWert.Size = new System.Drawing.Size(184, 18);
            this.lErmittelterWert.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.lErmittelterWert.TabIndex = 35;
            this.lErmittelterWert.Text = "ermittelter Wert:";
            this.lErmittelterWert.Tag = "textBoxMaxAxisVelocity?PlainLabel";
            this.lErmittelterWert.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxMaxAxisVelocity
            // 
            this.textBoxMaxAxisVelocity.Location = new System.Drawing.Point(15, 77);
            this.textBoxMaxAxisVelocity.Name = "textBoxMaxAxisVelocity";
            this.textBoxMaxAxisVelocity.ShouldValidateValue = true;
            this.textBoxMaxAxisVelocity.Size = new System.Drawing.Size(100, 18);
            this.textBoxMaxAxisVelocity.TabIndex = 33;
            this.textBoxMaxAxisVelocity.Text = "";
            this.textBoxMaxAxisVelocity.Tag = "textBoxMaxAxisVelocity";
            // 
            // lKonfigurierterWert
            // 
            this.lKonfigurierterWert.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.lKonfigurierterWert.Location = new System.Drawing.Point(216, 56);
            this.lKonfigurierterWert.Name = "lKonfigurierterWert";
            this.lKonfigurierterWert.SchemaType = Siemens.Automation.UI.Controls.SchemaType.General;
            this.lKonfigurierterWert.Size = new System.Drawing.Size(186, 18);
            this.lKonfigurierterWert.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.lKonfigurierterWert.TabIndex = 38;
            this.lKonfigurierterWert.Text = "konfigurierter Wert:";
            this.lKonfigurierterWert.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lKonfigurierterWert.Tag = "Ax.MaxVelocity.ReadOnly.Commissioning?Configuration?PlainLabel";
            // 
            // labelAxisVelParamUnit2
            // 
            this.labelAxisVelParamUnit2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelAxisVelParamUnit2.Location = new System.Drawing.Point(320, 77);
            this.labelAxisVelParamUnit2.Name = "labelAxisVelParamUnit2";
            this.labelAxisVelParamUnit2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.General;
            this.labelAxisVelParamUnit2.Size = new System.Drawing.Size(80, 18);
            this.labelAxisVelParamUnit2.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelAxisVelParamUnit2.TabIndex = 37;
            this.labelAxisVelParamUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAxisVelParamUnit
            // 
            this.labelAxisVelParamUnit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelAxisVelParamUnit.Location = new System.Drawing.Point(118, 77);
            this.labelAxisVelParamUnit.Name = "labelAxisVelParamUnit";
            this.labelAxisVelParamUnit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.General;
            this.labelAxisVelParamUnit.Size = new System.Drawing.Size(80, 18);
            this.labelAxisVelParamUnit.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelAxisVelParamUnit.TabIndex = 34;
            this.labelAxisVelParamUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMaxAxisVelocity2
            // 
            this.textBoxMaxAxisVelocity2.Location = new System.Drawing.Point(216, 77);
            this.textBoxMaxAxisVelocity2.Name = "textBoxMaxAxisVelocity2";
            this.textBoxMaxAxisVelocity2.ShouldValidateValue = true;
            this.textBoxMaxAxisVelocity2.Size = new System.Drawing.Size(100, 18);
            this.textBoxMaxAxisVelocity2.TabIndex = 36;
            this.textBoxMaxAxisVelocity2.Text = "";
            this.textBoxMaxAxisVelocity2.Tag = "Ax.MaxVelocity.ReadOnly.Commissioning?Configuration";
            // 
            // labelAxisVelParam
            // 
            this.labelAxisVelParam.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAxisVelParam.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelAxisVelParam.Location = new System.Drawing.Point(15, 31);
            this.labelAxisVelParam.Name = "labelAxisVelParam";
            this.labelAxisVelParam.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Hint;
            this.labelAxisVelParam.Size = new System.Drawing.Size(246, 18);
            this.labelAxisVelParam.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelAxisVelParam.TabIndex = 22;
            this.labelAxisVelParam.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelAxisVelParamText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources));
            this.labelAxisVelParam.Tag = "LabelAxisVelParam";
            // 
            // buttonCheckIn
            // 
            this.buttonCheckIn.IconNormal = new Siemens.Automation.Basics.ImageResource(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.ImageResource.Upload).Bitmap();
            this.buttonCheckIn.IconDisabled = ((System.Drawing.Bitmap)(System.Windows.Forms.ToolStripRenderer.CreateDisabledImage(this.buttonCheckIn.IconNormal)));
            this.buttonCheckIn.Location = new System.Drawing.Point(15, 138);
            this.buttonCheckIn.Name = "buttonCheckIn";
            this.buttonCheckIn.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.No;
            this.buttonCheckIn.Size = new System.Drawing.Size(115, 20);
            this.buttonCheckIn.TabIndex = 32;
            this.buttonCheckIn.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("buttonCheckInText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources));
            this.buttonCheckIn.Tag = "Button.CheckIn";
            this.buttonCheckIn.UseVisualStyleBackColor = true;
            // 
            // labelAcceptParam
            // 
            this.labelAcceptParam.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAcceptParam.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelAcceptParam.Location = new System.Drawing.Point(15, 113);
            this.labelAcceptParam.Name = "labelAcceptParam";
            this.labelAcceptParam.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Hint;
            this.labelAcceptParam.Size = new System.Drawing.Size(793, 18);
            this.labelAcceptParam.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelAcceptParam.TabIndex = 24;
            this.labelAcceptParam.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelAcceptParamText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources));
            this.labelAcceptParam.Tag = "LabelAcceptParam";
            // 
            // labelVelocityTestResults
            // 
            this.labelVelocityTestResults.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelVelocityTestResults.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelVelocityTestResults.Location = new System.Drawing.Point(15, 0);
            this.labelVelocityTestResults.Name = "labelVelocityTestResults";
            this.labelVelocityTestResults.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Hint;
            this.labelVelocityTestResults.Size = new System.Drawing.Size(410, 18);
            this.labelVelocityTestResults.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelVelocityTestResults.TabIndex = 23;
            this.labelVelocityTestResults.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelVelocityTestResultsText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestResources));
            this.labelVelocityTestResults.Tag = "LabelVelocityTestResults";
            // 
            // ucVelocityTestResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucVelocityTestResult";
            this.Size = new System.Drawing.Size(850, 170);
            this.positionRasterGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxAxisVelocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMaxAxisVelocity2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox positionRasterGroupBox;
        private Siemens.Automation.UI.Controls.Label labelAcceptParam;
        private Siemens.Automation.UI.Controls.Label labelVelocityTestResults;
        private Siemens.Automation.UI.Controls.Button buttonCheckIn;
        private Siemens.Automation.UI.Controls.Label lErmittelterWert;
        private Siemens.Automation.UI.Controls.TextBox textBoxMaxAxisVelocity;
        private Siemens.Automation.UI.Controls.Label lKonfigurierterWert;
        private Siemens.Automation.UI.Controls.Label labelAxisVelParamUnit2;
        private Siemens.Automation.UI.Controls.Label labelAxisVelParamUnit;
        private Siemens.Automation.UI.Controls.TextBox textBoxMaxAxisVelocity2;
        private Siemens.Automation.UI.Controls.Label labelAxisVelParam;
    }
}
