namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    public partial class MotorPanelVelocityTest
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
            this.labelVelocityTestInfo = new Label();
            this.gbMotorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMotorPanel
            // 
            this.gbMotorPanel.Controls.Add(this.labelVelocityTestInfo);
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
            this.gbMotorPanel.Controls.SetChildIndex(this.labelVelocityTestInfo, 0);
            // 
            // labelVelocityTestInfo
            // 
            this.labelVelocityTestInfo.Tag = "LabelVelocityTestInfo";
            this.buttonJogReverse.Tag = "VelocityButtonJogReverse";
            this.buttonJogForwards.Tag = "VelocityButtonJogForwards";
            this.textBoxActualOutput.Tag = "VelocityActualOutput";
            this.numericUpDownPresetVelocity.Tag = "VelocitySpecifiedVelocity";
            this.textBoxSetpointOutput.Tag = "VelocitySetpointOutput";
            this.textBoxRampUpTime.Tag = "VelocityRampUpTime";
            this.labelActualOutput.Tag = "VelocityActualOutput?PlainLabel";
            this.labelPresetVelocity.Tag = "VelocitySpecifiedVelocity?PlainLabel";
            this.labelSetpointOutput.Tag = "VelocitySetpointOutput?PlainLabel";
            this.labelRampUpTime.Tag = "VelocityRampUpTime?PlainLabel";
            this.labelVelocityTestInfo.AutoEllipsis = true;
            this.labelVelocityTestInfo.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(1));
            this.labelVelocityTestInfo.Location = new System.Drawing.Point(12, 11);
            this.labelVelocityTestInfo.Name = "labelVelocityTestInfo";
            this.labelVelocityTestInfo.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelVelocityTestInfo.Size = new System.Drawing.Size(822, 18);
            this.labelVelocityTestInfo.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelVelocityTestInfo.TabIndex = 23;
            this.labelVelocityTestInfo.MultiLanguageText = MlsEnclose.ToMls("labelVelocityTestInfoText", typeof(CommissioningBaseResources));
            // 
            // MotorPanelVelocityTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MotorPanelVelocityTest";
            this.gbMotorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Label labelVelocityTestInfo;
    }
}
