namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    using Siemens.Automation.UI.Controls;

    public partial class MotorPanelDistanceTest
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
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelDistanceTestStartInfo1 = new Label();
            this.gbMotorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMotorPanel
            // 
            this.gbMotorPanel.Controls.Add(this.labelDistanceTestStartInfo1);
            // 
            // labelSetpointOutput
            // 
            this.gbMotorPanel.Controls.SetChildIndex(this.labelDistanceTestStartInfo1, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelSetpointOutput, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelRampUpTime, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelActualOutput, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.textBoxSetpointOutput, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.textBoxRampUpTime, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.textBoxActualOutput, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.graphicsContainerSetpointDiagramm, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelPresetVelocity, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.numericUpDownPresetVelocity, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.buttonJogReverse, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.buttonJogForwards, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelSetpointOutputUnit, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelRampUpTimeUnit, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelActualOutputUnit, 0);
            // 
            // labelDistanceTestStartInfo1
            // 
            this.labelDistanceTestStartInfo1.Tag = "LabelDistanceTestInfo";
            this.textBoxActualOutput.Tag = "DistanceActualOutput";
            this.numericUpDownPresetVelocity.Tag = "DistanceSpecifiedVelocity";
            this.textBoxSetpointOutput.Tag = "DistanceSetpointOutput";
            this.textBoxRampUpTime.Tag = "DistanceRampUpTime";
            this.labelActualOutput.Tag = "DistanceActualOutput?PlainLabel";
            this.labelPresetVelocity.Tag = "DistanceSpecifiedVelocity?PlainLabel";
            this.labelSetpointOutput.Tag = "DistanceSetpointOutput?PlainLabel";
            this.labelRampUpTime.Tag = "DistanceRampUpTime?PlainLabel";
            this.buttonJogReverse.Tag = "DistanceButtonJogReverse";
            this.buttonJogForwards.Tag = "DistanceButtonJogForwards";
            this.labelDistanceTestStartInfo1.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(0));
            this.labelDistanceTestStartInfo1.Location = new System.Drawing.Point(12, 11);
            this.labelDistanceTestStartInfo1.Name = "labelDistanceTestStartInfo1";
            this.labelDistanceTestStartInfo1.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelDistanceTestStartInfo1.Size = new System.Drawing.Size(820, 18);
            this.labelDistanceTestStartInfo1.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelDistanceTestStartInfo1.TabIndex = 22;
            //
            // MotorPanelDistanceTest
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MotorPanelDistanceTest";
            this.gbMotorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Label labelDistanceTestStartInfo1;
    }
}
