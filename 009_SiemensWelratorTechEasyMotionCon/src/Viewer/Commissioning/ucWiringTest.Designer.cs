namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucWiringTest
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
            this.GrBoxWiringTestAssistent = new Siemens.Automation.UI.Controls.GroupBox();
            this.motorPanelWiringTest = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel.MotorPanelWiringTest();
            this.controlPanel1 = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ControlPanel();
            this.GrBoxWiringTestAssistent.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrBoxWiringTestAssistent
            // 
            this.GrBoxWiringTestAssistent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxWiringTestAssistent.Controls.Add(this.motorPanelWiringTest);
            this.GrBoxWiringTestAssistent.Controls.Add(this.controlPanel1);
            this.GrBoxWiringTestAssistent.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Line;
            this.GrBoxWiringTestAssistent.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxWiringTestAssistent.LineWeight = 0;
            this.GrBoxWiringTestAssistent.Location = new System.Drawing.Point(0, 0);
            this.GrBoxWiringTestAssistent.Name = "GrBoxWiringTestAssistent";
            this.GrBoxWiringTestAssistent.Size = new System.Drawing.Size(850, 307);
            this.GrBoxWiringTestAssistent.TabIndex = 3;
            this.GrBoxWiringTestAssistent.TabStop = false;
            // 
            // motorPanelWiringTest
            // 
            this.motorPanelWiringTest.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.motorPanelWiringTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.motorPanelWiringTest.ForeColor = System.Drawing.Color.Red;
            this.motorPanelWiringTest.Location = new System.Drawing.Point(0, 66);
            this.motorPanelWiringTest.Name = "motorPanelWiringTest";
            this.motorPanelWiringTest.ScrollBarCustomizer = null;
            this.motorPanelWiringTest.Size = new System.Drawing.Size(844, 238);
            this.motorPanelWiringTest.TabIndex = 18;
            this.motorPanelWiringTest.ToolTipRequired = true;
            // 
            // controlPanel1
            // 
            this.controlPanel1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.controlPanel1.Location = new System.Drawing.Point(0, 0);
            this.controlPanel1.Name = "controlPanel1";
            this.controlPanel1.ScrollBarCustomizer = null;
            this.controlPanel1.Size = new System.Drawing.Size(850, 60);
            this.controlPanel1.TabIndex = 17;
            this.controlPanel1.ToolTipRequired = true;
            // 
            // ucWiringTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.GrBoxWiringTestAssistent);
            this.Name = "ucWiringTest";
            this.Size = new System.Drawing.Size(850, 307);
            this.GrBoxWiringTestAssistent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox GrBoxWiringTestAssistent;
        private ControlPanel controlPanel1;
        private MotorPanel.MotorPanelWiringTest motorPanelWiringTest;
    }
}
