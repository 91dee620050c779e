/*
 * Stacks a 60-pixel-high control panel at the top above a distance-test motor panel that starts
 * six pixels below it, both inside one gray group box of 850 by 314 pixels. DistanceTestView
 * exposes the control through WrapViewDlc and adds no logic of its own.
 */
using System.ComponentModel;
using Siemens.Automation.UI.Controls;
using System.Drawing;
using Siemens.Welrator.Tech.EasyMotionControl.Editor;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// User control that contains motor panel and control panel.
    /// </summary>
    public class ucDistanceTest : UserControl
    {
        private IContainer components;
        private GroupBox GrBoxDistanceTestStartAssistent;
        /// <summary>
        /// Top strip; motorPanelDistanceTest starts at y 66, so making this panel taller than 66
        /// pixels would overlap it.
        /// </summary>
        private ControlPanel controlPanelDistanceTestStart;
        private MotorPanelDistanceTest motorPanelDistanceTest;

        /// <summary>
        /// Motor Panel and Control Panel for Distance Test
        /// </summary>
        public ucDistanceTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Parameters of the method to determine whether the managed resource should be released
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whether or not disposing is true, so the base class can release the child
            // controls held in Controls.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GrBoxDistanceTestStartAssistent = new Siemens.Automation.UI.Controls.GroupBox();
            this.motorPanelDistanceTest = new MotorPanelDistanceTest();
            this.controlPanelDistanceTestStart = new ControlPanel();
            this.GrBoxDistanceTestStartAssistent.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrBoxDistanceTestStartAssistent
            // 
            this.GrBoxDistanceTestStartAssistent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxDistanceTestStartAssistent.Controls.Add(this.motorPanelDistanceTest);
            this.GrBoxDistanceTestStartAssistent.Controls.Add(this.controlPanelDistanceTestStart);
            this.GrBoxDistanceTestStartAssistent.GroupBoxStyle = ((Siemens.Automation.UI.Controls.GroupBoxStyles)(2));
            this.GrBoxDistanceTestStartAssistent.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.GrBoxDistanceTestStartAssistent.LineWeight = 0;
            this.GrBoxDistanceTestStartAssistent.Location = new System.Drawing.Point(0, 0);
            this.GrBoxDistanceTestStartAssistent.Name = "GrBoxDistanceTestStartAssistent";
            this.GrBoxDistanceTestStartAssistent.Size = new System.Drawing.Size(850, 314);
            this.GrBoxDistanceTestStartAssistent.TabIndex = 5;
            this.GrBoxDistanceTestStartAssistent.TabStop = false;
            // 
            // motorPanelDistanceTest
            // 
            this.motorPanelDistanceTest.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.motorPanelDistanceTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.motorPanelDistanceTest.ForeColor = System.Drawing.Color.Red;
            this.motorPanelDistanceTest.Location = new System.Drawing.Point(0, 66);
            this.motorPanelDistanceTest.Name = "motorPanelDistanceTest";
            this.motorPanelDistanceTest.ScrollBarCustomizer = null;
            this.motorPanelDistanceTest.Size = new System.Drawing.Size(844, 238);
            this.motorPanelDistanceTest.TabIndex = 20;
            this.motorPanelDistanceTest.ToolTipRequired = true;
            // 
            // controlPanelDistanceTestStart
            // 
            this.controlPanelDistanceTestStart.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.controlPanelDistanceTestStart.Location = new System.Drawing.Point(0, 0);
            this.controlPanelDistanceTestStart.Name = "controlPanelDistanceTestStart";
            this.controlPanelDistanceTestStart.ScrollBarCustomizer = null;
            this.controlPanelDistanceTestStart.Size = new System.Drawing.Size(849, 60);
            this.controlPanelDistanceTestStart.TabIndex = 19;
            this.controlPanelDistanceTestStart.ToolTipRequired = true;
            // 
            // ucDistanceTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.GrBoxDistanceTestStartAssistent);
            this.Name = "ucDistanceTest";
            this.Size = new System.Drawing.Size(850, 315);
            this.GrBoxDistanceTestStartAssistent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    internal class DistanceTestView : WrapViewDlc<ucDistanceTest>
    {
        public DistanceTestView()
        {
        }
    }
}
