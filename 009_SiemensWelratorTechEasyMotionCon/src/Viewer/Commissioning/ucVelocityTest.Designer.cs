namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    partial class ucVelocityTest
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
            this.GrBoxVelocityAssistent = new Siemens.Automation.UI.Controls.GroupBox();
            this.motorPanelVelocityTest1 = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel.MotorPanelVelocityTest();
            this.controlPanel1 = new ControlPanel();
            this.GrBoxVelocityAssistent.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrBoxVelocityAssistent
            // 
            this.GrBoxVelocityAssistent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxVelocityAssistent.Controls.Add(this.motorPanelVelocityTest1);
            this.GrBoxVelocityAssistent.Controls.Add(this.controlPanel1);
            this.GrBoxVelocityAssistent.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.EmphasizedGroup;
            this.GrBoxVelocityAssistent.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxVelocityAssistent.LineWeight = 0;
            this.GrBoxVelocityAssistent.Location = new System.Drawing.Point(0, 0);
            this.GrBoxVelocityAssistent.Name = "GrBoxVelocityAssistent";
            this.GrBoxVelocityAssistent.Size = new System.Drawing.Size(850, 310);
            this.GrBoxVelocityAssistent.TabIndex = 4;
            this.GrBoxVelocityAssistent.TabStop = false;
            // 
            // motorPanelVelocityTest1
            // 
            this.motorPanelVelocityTest1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.motorPanelVelocityTest1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.motorPanelVelocityTest1.ForeColor = System.Drawing.Color.Red;
            this.motorPanelVelocityTest1.Location = new System.Drawing.Point(0, 66);
            this.motorPanelVelocityTest1.Name = "motorPanelVelocityTest1";
            this.motorPanelVelocityTest1.ScrollBarCustomizer = null;
            this.motorPanelVelocityTest1.Size = new System.Drawing.Size(837, 238);
            this.motorPanelVelocityTest1.TabIndex = 22;
            this.motorPanelVelocityTest1.ToolTipRequired = true;
            // 
            // controlPanel1
            // 
            this.controlPanel1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.controlPanel1.Location = new System.Drawing.Point(0, 0);
            this.controlPanel1.Name = "controlPanel1";
            this.controlPanel1.ScrollBarCustomizer = null;
            this.controlPanel1.Size = new System.Drawing.Size(849, 60);
            this.controlPanel1.TabIndex = 21;
            this.controlPanel1.ToolTipRequired = true;
            // 
            // ucVelocityTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.GrBoxVelocityAssistent);
            this.Name = "ucVelocityTest";
            this.Size = new System.Drawing.Size(850, 310);
            this.GrBoxVelocityAssistent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Automation.UI.Controls.GroupBox GrBoxVelocityAssistent;
        private ControlPanel controlPanel1;
        private MotorPanel.MotorPanelVelocityTest motorPanelVelocityTest1;
    }
}
