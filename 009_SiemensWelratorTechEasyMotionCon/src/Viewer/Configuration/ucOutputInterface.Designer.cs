using Siemens.Automation.UI.Controls;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    /// <summary>
    /// Description of ucOutputInterface.
    /// </summary>
    public partial class ucOutputInterface
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Siemens.Automation.UI.Controls.GroupBox positionRasterGroupBox1;
        private Siemens.Automation.UI.Controls.Label labelOutputModule;
        private Siemens.Automation.UI.Controls.ComboBox cbOutputModule;
        private Siemens.Automation.UI.Controls.Label labelOutputUsingFB;
        private Siemens.Automation.UI.Controls.TextBox tbOutputUsingFB;
        private Siemens.Automation.UI.Controls.TextBox tbOutputModuleInputAddresses;
        private Siemens.Automation.UI.Controls.Label labelOutputModuleInputAddresses;
        private Siemens.Automation.UI.Controls.Label labelOutputModuleOutputAddresses;
        private Siemens.Automation.UI.Controls.TextBox tbOutputModuleOutputAddresses;
        private Siemens.Automation.UI.Controls.Label labelOutputChannelNumber;
        private Siemens.Automation.UI.Controls.TextBox tbOutputChannelNumber;

        /// <summary>
        /// Disposes resources used by this control.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration.ucOutputInterface));
            this.positionRasterGroupBox1 = new Siemens.Automation.UI.Controls.GroupBox();
            this.tbOutputChannelNumber = new Siemens.Automation.UI.Controls.TextBox();
            this.labelOutputChannelNumber = new Siemens.Automation.UI.Controls.Label();
            this.tbOutputModuleOutputAddresses = new Siemens.Automation.UI.Controls.TextBox();
            this.labelOutputModuleOutputAddresses = new Siemens.Automation.UI.Controls.Label();
            this.tbOutputModuleInputAddresses = new Siemens.Automation.UI.Controls.TextBox();
            this.labelOutputModuleInputAddresses = new Siemens.Automation.UI.Controls.Label();
            this.tbOutputUsingFB = new Siemens.Automation.UI.Controls.TextBox();
            this.labelOutputUsingFB = new Siemens.Automation.UI.Controls.Label();
            this.cbOutputModule = new Siemens.Automation.UI.Controls.ComboBox();
            this.labelOutputModule = new Siemens.Automation.UI.Controls.Label();
            this.positionRasterGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputChannelNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputModuleOutputAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputModuleInputAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputUsingFB)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox1
            // 
            this.positionRasterGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.Controls.Add(this.tbOutputChannelNumber);
            this.positionRasterGroupBox1.Controls.Add(this.labelOutputChannelNumber);
            this.positionRasterGroupBox1.Controls.Add(this.tbOutputModuleOutputAddresses);
            this.positionRasterGroupBox1.Controls.Add(this.labelOutputModuleOutputAddresses);
            this.positionRasterGroupBox1.Controls.Add(this.tbOutputModuleInputAddresses);
            this.positionRasterGroupBox1.Controls.Add(this.labelOutputModuleInputAddresses);
            this.positionRasterGroupBox1.Controls.Add(this.tbOutputUsingFB);
            this.positionRasterGroupBox1.Controls.Add(this.labelOutputUsingFB);
            this.positionRasterGroupBox1.Controls.Add(this.cbOutputModule);
            this.positionRasterGroupBox1.Controls.Add(this.labelOutputModule);
            this.positionRasterGroupBox1.GroupBoxStyle = Automation.UI.Controls.GroupBoxStyles.Regular;
            this.positionRasterGroupBox1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.LineWeight = 0;
            this.positionRasterGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.positionRasterGroupBox1.Name = "positionRasterGroupBox1";
            this.positionRasterGroupBox1.Size = new System.Drawing.Size(708, 126);
            this.positionRasterGroupBox1.TabIndex = 0;
            this.positionRasterGroupBox1.TabStop = false;
            // 
            // tbOutputChannelNumber
            // 
            this.tbOutputChannelNumber.AccessibleName = "acTbOutputChannelNumber";
            this.tbOutputChannelNumber.Location = new System.Drawing.Point(240, 96);
            this.tbOutputChannelNumber.Name = "tbOutputChannelNumber";
            this.tbOutputChannelNumber.ShouldValidateValue = true;
            this.tbOutputChannelNumber.Size = new System.Drawing.Size(144, 18);
            this.tbOutputChannelNumber.TabIndex = 9;
            this.tbOutputChannelNumber.Tag = "Ax.OutputChannelNo?Configuration";

            // 
            // labelOutputChannelNumber
            // 
            this.labelOutputChannelNumber.AccessibleName = "acLabelOutputChannelNumber";
            this.labelOutputChannelNumber.LabelLines = Automation.UI.Controls.LabelLine.DoubleLine;
            this.labelOutputChannelNumber.Location = new System.Drawing.Point(18, 96);
            this.labelOutputChannelNumber.Name = "labelOutputChannelNumber";
            this.labelOutputChannelNumber.SchemaType = Automation.UI.Controls.SchemaType.Schema1;
            this.labelOutputChannelNumber.Size = new System.Drawing.Size(216, 18);
            this.labelOutputChannelNumber.Style = Automation.UI.Controls.LabelStyle.Plain;
            this.labelOutputChannelNumber.TabIndex = 8;
            this.labelOutputChannelNumber.Text = "labelOutputChannelNumber";
            this.labelOutputChannelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelOutputChannelNumber.Tag = "Ax.OutputChannelNo?Configuration?PlainLabel";

            // 
            // tbOutputModuleOutputAddresses
            // 
            this.tbOutputModuleOutputAddresses.AccessibleName = "acTbOutputModuleOutputAddresses";
            this.tbOutputModuleOutputAddresses.Location = new System.Drawing.Point(240, 72);
            this.tbOutputModuleOutputAddresses.Name = "tbOutputModuleOutputAddresses";
            this.tbOutputModuleOutputAddresses.ShouldValidateValue = true;
            this.tbOutputModuleOutputAddresses.Size = new System.Drawing.Size(144, 18);
            this.tbOutputModuleOutputAddresses.TabIndex = 7;
            this.tbOutputModuleOutputAddresses.Tag = "Ax.OutputModuleOutAddr?Configuration";

            // 
            // labelOutputModuleOutputAddresses
            // 
            this.labelOutputModuleOutputAddresses.AccessibleName = "acLabelOutputModuleOutputAddresses";
            this.labelOutputModuleOutputAddresses.LabelLines = Automation.UI.Controls.LabelLine.DoubleLine;
            this.labelOutputModuleOutputAddresses.Location = new System.Drawing.Point(18, 72);
            this.labelOutputModuleOutputAddresses.Name = "labelOutputModuleOutputAddresses";
            this.labelOutputModuleOutputAddresses.SchemaType = Automation.UI.Controls.SchemaType.Schema1;
            this.labelOutputModuleOutputAddresses.Size = new System.Drawing.Size(216, 18);
            this.labelOutputModuleOutputAddresses.Style = Automation.UI.Controls.LabelStyle.Plain;
            this.labelOutputModuleOutputAddresses.TabIndex = 6;
            this.labelOutputModuleOutputAddresses.Text = "labelOutputModuleOutputAddresses";
            this.labelOutputModuleOutputAddresses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelOutputModuleOutputAddresses.Tag = "Ax.OutputModuleOutAddr?Configuration?PlainLabel";
            
            // 
            // tbOutputModuleInputAddresses
            // 
            this.tbOutputModuleInputAddresses.AccessibleName = "acTbOutputModuleInputAddresses";
            this.tbOutputModuleInputAddresses.Location = new System.Drawing.Point(240, 48);
            this.tbOutputModuleInputAddresses.Name = "tbOutputModuleInputAddresses";
            this.tbOutputModuleInputAddresses.ShouldValidateValue = true;
            this.tbOutputModuleInputAddresses.Size = new System.Drawing.Size(144, 18);
            this.tbOutputModuleInputAddresses.TabIndex = 5;
            this.tbOutputModuleInputAddresses.Tag = "Ax.OutputModuleInAddr?Configuration";

            // 
            // labelOutputModuleInputAddresses
            // 
            this.labelOutputModuleInputAddresses.AccessibleName = "acLabelOutputModuleInputAddresses";
            this.labelOutputModuleInputAddresses.LabelLines = Automation.UI.Controls.LabelLine.DoubleLine;
            this.labelOutputModuleInputAddresses.Location = new System.Drawing.Point(18, 48);
            this.labelOutputModuleInputAddresses.Name = "labelOutputModuleInputAddresses";
            this.labelOutputModuleInputAddresses.SchemaType = Automation.UI.Controls.SchemaType.Schema1;
            this.labelOutputModuleInputAddresses.Size = new System.Drawing.Size(216, 18);
            this.labelOutputModuleInputAddresses.Style = Automation.UI.Controls.LabelStyle.Plain;
            this.labelOutputModuleInputAddresses.TabIndex = 4;
            this.labelOutputModuleInputAddresses.Text = "labelOutputModuleInputAddresses";
            this.labelOutputModuleInputAddresses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelOutputModuleInputAddresses.Tag = "Ax.OutputModuleInAddr?Configuration?PlainLabel";

            // 
            // tbOutputUsingFB
            // 
            this.tbOutputUsingFB.AccessibleName = "acTbOutputUsingFB";
            this.tbOutputUsingFB.Location = new System.Drawing.Point(552, 24);
            this.tbOutputUsingFB.Name = "tbOutputUsingFB";
            this.tbOutputUsingFB.ShouldValidateValue = true;
            this.tbOutputUsingFB.Size = new System.Drawing.Size(144, 18);
            this.tbOutputUsingFB.TabIndex = 3;
            this.tbOutputUsingFB.Tag = "Ax.OutputModule.InstructionName?Configuration";

            // 
            // labelOutputUsingFB
            // 
            this.labelOutputUsingFB.AccessibleName = "acLabelOutputUsingFB";
            this.labelOutputUsingFB.LabelLines = Automation.UI.Controls.LabelLine.DoubleLine;
            this.labelOutputUsingFB.Location = new System.Drawing.Point(396, 24);
            this.labelOutputUsingFB.Name = "labelOutputUsingFB";
            this.labelOutputUsingFB.SchemaType = Automation.UI.Controls.SchemaType.Schema1;
            this.labelOutputUsingFB.Size = new System.Drawing.Size(150, 18);
            this.labelOutputUsingFB.Style = Automation.UI.Controls.LabelStyle.Plain;
            this.labelOutputUsingFB.TabIndex = 2;
            this.labelOutputUsingFB.Text = "labelOutputUsingFB";
            this.labelOutputUsingFB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelOutputUsingFB.Tag = "Ax.OutputModule.InstructionName?Configuration?PlainLabel";

            // 
            // cbOutputModule
            // 
            this.cbOutputModule.AccessibleName = "acCbOutputModule";
            this.cbOutputModule.ComoBoxDropDownListWidth = Automation.UI.Controls.ComboBoxDropDownListWidth.Auto;
            this.cbOutputModule.DisplayContextMenu = true;
            this.cbOutputModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutputModule.FormattingEnabled = true;
            this.cbOutputModule.ImageList = null;
            this.cbOutputModule.ItemHeight = 12;
            this.cbOutputModule.Location = new System.Drawing.Point(240, 24);
            this.cbOutputModule.MaxDropDownItems = 12;
            this.cbOutputModule.MouseHover = false;
            this.cbOutputModule.MultiLanguageText = null;
            this.cbOutputModule.Name = "cbOutputModule";
            this.cbOutputModule.PromptText = null;
            this.cbOutputModule.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbOutputModule.SeparatorsList")));
            this.cbOutputModule.ShowPromptText = false;
            this.cbOutputModule.ShowUnitText = false;
            this.cbOutputModule.Size = new System.Drawing.Size(144, 18);
            this.cbOutputModule.TabIndex = 1;
            this.cbOutputModule.UnitText = null;
            this.cbOutputModule.Tag = "Ax.OutputModuleType?Configuration";

            // 
            // labelOutputModule
            // 
            this.labelOutputModule.AccessibleName = "acLabelOutputModule";
            this.labelOutputModule.LabelLines = Automation.UI.Controls.LabelLine.DoubleLine;
            this.labelOutputModule.Location = new System.Drawing.Point(18, 24);
            this.labelOutputModule.Name = "labelOutputModule";
            this.labelOutputModule.SchemaType = Automation.UI.Controls.SchemaType.Schema1;
            this.labelOutputModule.Size = new System.Drawing.Size(216, 18);
            this.labelOutputModule.Style = Automation.UI.Controls.LabelStyle.Plain;
            this.labelOutputModule.TabIndex = 0;
            this.labelOutputModule.Text = "labelOutputModule";
            this.labelOutputModule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelOutputModule.Tag = "Ax.OutputModuleType?Configuration?PlainLabel";

            // 
            // ucOutputInterface
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox1);
            this.Name = "ucOutputInterface";
            this.Size = new System.Drawing.Size(732, 150);
            this.positionRasterGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputChannelNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputModuleOutputAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputModuleInputAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOutputUsingFB)).EndInit();
            this.ResumeLayout(false);

        }
    }
};
