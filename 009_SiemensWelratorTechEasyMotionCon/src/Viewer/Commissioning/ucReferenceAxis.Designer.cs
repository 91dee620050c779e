namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucReferenceAxis
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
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
            this.motorPanelReferenceAxis1 = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel.MotorPanelReferenceAxis();
            this.controlPanel1 = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ControlPanel();
            this.positionRasterGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.motorPanelReferenceAxis1);
            this.positionRasterGroupBox.Controls.Add(this.controlPanel1);
            this.positionRasterGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.ThinLine;
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 310);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // motorPanelReferenceAxis1
            // 
            this.motorPanelReferenceAxis1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.motorPanelReferenceAxis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.motorPanelReferenceAxis1.ForeColor = System.Drawing.Color.Red;
            this.motorPanelReferenceAxis1.Location = new System.Drawing.Point(0, 66);
            this.motorPanelReferenceAxis1.Name = "motorPanelReferenceAxis1";
            this.motorPanelReferenceAxis1.ScrollBarCustomizer = null;
            this.motorPanelReferenceAxis1.Size = new System.Drawing.Size(844, 238);
            this.motorPanelReferenceAxis1.TabIndex = 1;
            this.motorPanelReferenceAxis1.ToolTipRequired = true;
            // 
            // controlPanel1
            // 
            this.controlPanel1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.controlPanel1.Location = new System.Drawing.Point(0, 0);
            this.controlPanel1.Name = "controlPanel1";
            this.controlPanel1.ScrollBarCustomizer = null;
            this.controlPanel1.Size = new System.Drawing.Size(849, 60);
            this.controlPanel1.TabIndex = 0;
            this.controlPanel1.ToolTipRequired = true;
            // 
            // ucReferenceAxis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucReferenceAxis";
            this.Size = new System.Drawing.Size(850, 310);
            this.positionRasterGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Automation.UI.Controls.GroupBox positionRasterGroupBox;
        Commissioning.ControlPanel controlPanel1;
        Commissioning.MotorPanel.MotorPanelReferenceAxis motorPanelReferenceAxis1;
    }
}
