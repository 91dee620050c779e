namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucWiringTestResult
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
            this.gbWiringTestResult = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelWiringTestResults = new Siemens.Automation.UI.Controls.Label();
            this.rbNo = new Siemens.Automation.UI.Controls.RadioButton();
            this.rbYes = new Siemens.Automation.UI.Controls.RadioButton();
            this.labelWiringTestDirectionRequest = new Siemens.Automation.UI.Controls.Label();
            this.gbWiringTestResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbWiringTestResult
            // 
            this.gbWiringTestResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbWiringTestResult.Controls.Add(this.labelWiringTestResults);
            this.gbWiringTestResult.Controls.Add(this.rbNo);
            this.gbWiringTestResult.Controls.Add(this.rbYes);
            this.gbWiringTestResult.Controls.Add(this.labelWiringTestDirectionRequest);
            this.gbWiringTestResult.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Line;
            this.gbWiringTestResult.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbWiringTestResult.LineWeight = 0;
            this.gbWiringTestResult.Location = new System.Drawing.Point(0, 0);
            this.gbWiringTestResult.Name = "gbWiringTestResult";
            this.gbWiringTestResult.Size = new System.Drawing.Size(850, 114);
            this.gbWiringTestResult.TabIndex = 0;
            this.gbWiringTestResult.TabStop = false;
            // 
            // labelWiringTestResults
            // 
            this.labelWiringTestResults.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelWiringTestResults.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelWiringTestResults.Location = new System.Drawing.Point(15, 0);
            this.labelWiringTestResults.Name = "labelWiringTestResults";
            this.labelWiringTestResults.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Hint;
            this.labelWiringTestResults.Size = new System.Drawing.Size(276, 18);
            this.labelWiringTestResults.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelWiringTestResults.TabIndex = 23;
            this.labelWiringTestResults.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelWiringTestResultsText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources));
            this.labelWiringTestResults.Tag = "LabelWiringTestResults";
            // 
            // rbNo
            // 
            this.rbNo.AreaRectangle = new System.Drawing.Rectangle(0, 0, 63, 19);
            this.rbNo.AutoSize = true;
            this.rbNo.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.rbNo.Location = new System.Drawing.Point(18, 78);
            this.rbNo.Name = "rbNo";
            this.rbNo.Size = new System.Drawing.Size(44, 19);
            this.rbNo.TabIndex = 22;
            this.rbNo.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("rbNoText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources));
            this.rbNo.UseVisualStyleBackColor = true;
            this.rbNo.Tag = "WiringTestResult##False";
            this.rbNo.Click += new System.EventHandler(this.OnNoButtonClicked);
            // 
            // rbYes
            // 
            this.rbYes.AreaRectangle = new System.Drawing.Rectangle(0, 0, 67, 19);
            this.rbYes.AutoSize = true;
            this.rbYes.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.rbYes.Location = new System.Drawing.Point(18, 52);
            this.rbYes.Name = "rbYes";
            this.rbYes.Size = new System.Drawing.Size(48, 19);
            this.rbYes.TabIndex = 21;
            this.rbYes.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("rbYesText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources));
            this.rbYes.UseVisualStyleBackColor = true;
            this.rbYes.Tag = "WiringTestResult##True";
            this.rbYes.Click += new System.EventHandler(this.OnYesButtonClicked);
            // 
            // labelWiringTestDirectionRequest
            // 
            this.labelWiringTestDirectionRequest.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line2;
            this.labelWiringTestDirectionRequest.Location = new System.Drawing.Point(15, 27);
            this.labelWiringTestDirectionRequest.Name = "labelWiringTestDirectionRequest";
            this.labelWiringTestDirectionRequest.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Hint;
            this.labelWiringTestDirectionRequest.Size = new System.Drawing.Size(714, 18);
            this.labelWiringTestDirectionRequest.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelWiringTestDirectionRequest.TabIndex = 20;
            this.labelWiringTestDirectionRequest.MultiLanguageText = Welrator.Tech.EasyMotionControl.DomainLogic.Tools.MlsEnclose.ToMls("labelWiringTestDirectionRequestText", typeof(Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources));
            this.labelWiringTestDirectionRequest.Tag = "LabelWiringTestDirectionRequest";
            // 
            // ucWiringTestResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbWiringTestResult);
            this.Name = "ucWiringTestResult";
            this.Size = new System.Drawing.Size(850, 114);
            this.gbWiringTestResult.ResumeLayout(false);
            this.gbWiringTestResult.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox gbWiringTestResult;
        private Siemens.Automation.UI.Controls.Label labelWiringTestResults;
        private Siemens.Automation.UI.Controls.RadioButton rbNo;
        private Siemens.Automation.UI.Controls.RadioButton rbYes;
        private Siemens.Automation.UI.Controls.Label labelWiringTestDirectionRequest;
    }
}
