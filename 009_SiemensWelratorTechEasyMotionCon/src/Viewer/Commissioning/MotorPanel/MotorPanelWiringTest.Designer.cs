namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
    public partial class MotorPanelWiringTest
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
            this.labelWiringTestInfo = new Label();
            this.gbMotorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMotorPanel
            // 
            this.gbMotorPanel.Controls.Add(this.labelWiringTestInfo);
            // 
            // labelSetpointOutput
            // 
            this.gbMotorPanel.Controls.SetChildIndex(this.labelSetpointOutput, 0);
            this.gbMotorPanel.Controls.SetChildIndex(this.labelWiringTestInfo, 0);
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
            // labelWiringTestInfo
            //
            this.labelWiringTestInfo.Tag = "LabelWiringTestInfo";
            this.textBoxSetpointOutput.Tag = "WiringSetpointOutput";
            this.textBoxActualOutput.Tag = "WiringActualOutput";
            this.textBoxRampUpTime.Tag = "WiringRampUpTime";
            this.numericUpDownPresetVelocity.Tag = "WiringSpecifiedVelocity";
            this.buttonJogReverse.Tag = "WiringButtonJogReverse";
            this.buttonJogForwards.Tag = "WiringButtonJogForwards";
            this.labelRampUpTime.Tag = "WiringRampUpTime?PlainLabel";
            this.labelSetpointOutput.Tag = "WiringSetpointOutput?PlainLabel";
            this.labelActualOutput.Tag = "WiringActualOutput?PlainLabel";
            this.labelPresetVelocity.Tag = "WiringSpecifiedVelocity?PlainLabel";
            this.labelWiringTestInfo.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelWiringTestInfo.Location = new System.Drawing.Point(12, 11);
            this.labelWiringTestInfo.Name = "labelWiringTestInfo";
            this.labelWiringTestInfo.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelWiringTestInfo.Size = new System.Drawing.Size(821, 18);
            this.labelWiringTestInfo.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelWiringTestInfo.TabIndex = 19;
            this.labelWiringTestInfo.MultiLanguageText = MlsEnclose.ToMls("labelWiringTestInfoText", typeof(CommissioningBaseResources));
            // 
            // MotorPanelWiringTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MotorPanelWiringTest";
            this.gbMotorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSetpointOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxActualOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetVelocity)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion

        private Label labelWiringTestInfo;
    }
}
