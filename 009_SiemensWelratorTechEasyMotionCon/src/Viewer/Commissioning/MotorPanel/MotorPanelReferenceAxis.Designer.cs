namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    using Siemens.Automation.UI.Controls;

    public partial class MotorPanelReferenceAxis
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
            this.labelReferenceAxisTestInfo = new Label();
            this.gbMotorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMotorPanel
            // 
            this.gbMotorPanel.Controls.Add(this.labelReferenceAxisTestInfo);
            // 
            // labelSetpointOutput
            // 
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
            this.gbMotorPanel.Controls.SetChildIndex(this.labelReferenceAxisTestInfo, 0);
            // 
            // labelReferenceAxisTestInfo
            // 
            this.labelReferenceAxisTestInfo.Tag = "LabelHomingTestInfo";
            this.textBoxActualOutput.Tag = "HomingActualOutput";
            this.numericUpDownPresetVelocity.Tag = "HomingSpecifiedVelocity";
            this.textBoxSetpointOutput.Tag = "HomingSetpointOutput";
            this.textBoxRampUpTime.Tag = "HomingRampUpTime";
            this.labelActualOutput.Tag = "HomingActualOutput?PlainLabel";
            this.labelPresetVelocity.Tag = "HomingSpecifiedVelocity?PlainLabel";
            this.labelSetpointOutput.Tag = "HomingSetpointOutput?PlainLabel";
            this.labelRampUpTime.Tag = "HomingRampUpTime?PlainLabel";
            this.buttonJogReverse.Tag = "HomingButtonJogReverse";
            this.buttonJogForwards.Tag = "HomingButtonJogForwards";
            this.labelReferenceAxisTestInfo.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelReferenceAxisTestInfo.Location = new System.Drawing.Point(12, 11);
            this.labelReferenceAxisTestInfo.Name = "labelReferenceAxisTestInfo";
            this.labelReferenceAxisTestInfo.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelReferenceAxisTestInfo.Size = new System.Drawing.Size(673, 18);
            this.labelReferenceAxisTestInfo.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelReferenceAxisTestInfo.TabIndex = 23;
            this.labelReferenceAxisTestInfo.Text = "Move the axis to the reference position.";
            //
            // MotorPanelReferenceAxis
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MotorPanelReferenceAxis";
            this.gbMotorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Label labelReferenceAxisTestInfo;
    }
}
