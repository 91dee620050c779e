namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    partial class ucInputInterface
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucInputInterface));
            this.labelInputModule = new Label();
            this.cbInputModule = new ComboBox();
            this.labelInputUsingFB = new Label();
            this.tbInputUsingFB = new TextBox();
            this.rbIncrementalEncoder = new RadioButton();
            this.rbAbsoluteEncoder = new RadioButton();
            this.labelInputModuleInputAddresses = new Label();
            this.tbInputModuleInputAddresses = new TextBox();
            this.labelInputModuleOutputAddresses = new Label();
            this.tbInputModuleOutputAddresses = new TextBox();
            this.labelInputChannelNumber = new Label();
            this.tbInputChannelNumber = new TextBox();
            this.gbGroupBox = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputUsingFB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputModuleInputAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputModuleOutputAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputChannelNumber)).BeginInit();
            this.gbGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.labelInputModule.AccessibleName = "acLabelInputModule";
            this.labelInputModule.LabelLines = LabelLine.Line2;
            this.labelInputModule.Location = new Point(18, 24);
            this.labelInputModule.Name = "labelInputModule";
            this.labelInputModule.SchemaType = SchemaType.Plain;
            this.labelInputModule.Size = new Size(216, 18);
            this.labelInputModule.Style = LabelStyle.Default;
            this.labelInputModule.TabIndex = 0;
            this.labelInputModule.Text = "labelInputModule";
            this.labelInputModule.Tag = "Ax.InputModuleType?Configuration?PlainLabel";
            this.labelInputModule.TextAlign = ContentAlignment.MiddleRight;
            this.cbInputModule.AccessibleName = "acCbInputModule";
            this.cbInputModule.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Standard;
            this.cbInputModule.DisplayContextMenu = false;
            this.cbInputModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInputModule.ImageList = null;
            this.cbInputModule.ItemHeight = 12;
            this.cbInputModule.Location = new Point(240, 24);
            this.cbInputModule.MaxDropDownItems = 12;
            this.cbInputModule.MouseHover = false;
            this.cbInputModule.MultiLanguageText = null;
            this.cbInputModule.Name = "cbInputModule";
            this.cbInputModule.PromptText = null;
            this.cbInputModule.SeparatorsList = ((List<System.Int32>)(resources.GetObject("cbInputModule.SeparatorsList")));
            this.cbInputModule.ShowPromptText = true;
            this.cbInputModule.ShowUnitText = false;
            this.cbInputModule.Size = new Size(144, 18);
            this.cbInputModule.TabIndex = 1;
            this.cbInputModule.UnitText = null;
            this.cbInputModule.Tag = "Ax.InputModuleType?Configuration";
            this.labelInputUsingFB.AccessibleName = "acLabelInputUsingFB";
            this.labelInputUsingFB.LabelLines = LabelLine.Line2;
            this.labelInputUsingFB.Location = new Point(396, 24);
            this.labelInputUsingFB.Name = "labelInputUsingFB";
            this.labelInputUsingFB.SchemaType = SchemaType.Plain;
            this.labelInputUsingFB.Size = new Size(150, 18);
            this.labelInputUsingFB.Style = LabelStyle.Default;
            this.labelInputUsingFB.TabIndex = 2;
            this.labelInputUsingFB.Text = "labelInputUsingFB";
            this.labelInputUsingFB.TextAlign = ContentAlignment.MiddleRight;
            this.labelInputUsingFB.Tag = "Ax.InputModule.InstructionName?Configuration?PlainLabel";
            this.tbInputUsingFB.AccessibleName = "acTbInputUsingFB";
            this.tbInputUsingFB.Location = new Point(552, 24);
            this.tbInputUsingFB.Name = "tbInputUsingFB";
            this.tbInputUsingFB.ShouldValidateValue = false;
            this.tbInputUsingFB.Size = new Size(144, 18);
            this.tbInputUsingFB.TabIndex = 3;
            this.tbInputUsingFB.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbInputUsingFB.Tag = "Ax.InputModule.InstructionName?Configuration";
            this.rbIncrementalEncoder.AccessibleName = "acRbIncrementalEncoder";
            this.rbIncrementalEncoder.AreaRectangle = new System.Drawing.Rectangle(0, 0, 198, 21);
            this.rbIncrementalEncoder.LabelLines = LabelLine.Line2;
            this.rbIncrementalEncoder.Location = new Point(240, 48);
            this.rbIncrementalEncoder.Name = "rbIncrementalEncoder";
            this.rbIncrementalEncoder.ReadOnly = false;
            this.rbIncrementalEncoder.Size = new Size(180, 21);
            this.rbIncrementalEncoder.TabIndex = 4;
            this.rbIncrementalEncoder.TabStop = true;
            this.rbIncrementalEncoder.Text = "rbIncrementalEncoder";
            this.rbIncrementalEncoder.UseVisualStyleBackColor = true;
            this.rbIncrementalEncoder.Tag = "Ax.EncoderType?Configuration##False";
            this.rbAbsoluteEncoder.AccessibleName = "acRbAbsoluteEncoder";
            this.rbAbsoluteEncoder.AreaRectangle = new System.Drawing.Rectangle(0, 0, 198, 21);
            this.rbAbsoluteEncoder.LabelLines = LabelLine.Line2;
            this.rbAbsoluteEncoder.Location = new Point(240, 72);
            this.rbAbsoluteEncoder.Name = "rbAbsoluteEncoder";
            this.rbAbsoluteEncoder.ReadOnly = false;
            this.rbAbsoluteEncoder.Size = new Size(180, 21);
            this.rbAbsoluteEncoder.TabIndex = 5;
            this.rbAbsoluteEncoder.TabStop = true;
            this.rbAbsoluteEncoder.Text = "rbAbsoluteEncoder";
            this.rbAbsoluteEncoder.UseVisualStyleBackColor = true;
            this.rbAbsoluteEncoder.Tag = "Ax.EncoderType?Configuration##True";
            this.labelInputModuleInputAddresses.AccessibleName = "acLabelInputModuleInputAddresses";
            this.labelInputModuleInputAddresses.LabelLines = LabelLine.Line2;
            this.labelInputModuleInputAddresses.Location = new Point(18, 102);
            this.labelInputModuleInputAddresses.Name = "labelInputModuleInputAddresses";
            this.labelInputModuleInputAddresses.SchemaType = SchemaType.Plain;
            this.labelInputModuleInputAddresses.Size = new Size(216, 18);
            this.labelInputModuleInputAddresses.Style = LabelStyle.Default;
            this.labelInputModuleInputAddresses.TabIndex = 6;
            this.labelInputModuleInputAddresses.Text = "labelInputModuleInputAddresses";
            this.labelInputModuleInputAddresses.TextAlign = ContentAlignment.MiddleRight;
            this.labelInputModuleInputAddresses.Tag = "Ax.InputModuleInAddr?Configuration?PlainLabel";
            this.tbInputModuleInputAddresses.AccessibleName = "acTbInputModuleInputAddresses";
            this.tbInputModuleInputAddresses.Enabled = false;
            this.tbInputModuleInputAddresses.Location = new Point(240, 102);
            this.tbInputModuleInputAddresses.Name = "tbInputModuleInputAddresses";
            this.tbInputModuleInputAddresses.ShouldValidateValue = false;
            this.tbInputModuleInputAddresses.Size = new Size(144, 18);
            this.tbInputModuleInputAddresses.TabIndex = 7;
            this.tbInputModuleInputAddresses.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbInputModuleInputAddresses.Tag = "Ax.InputModuleInAddr?Configuration";
            this.labelInputModuleOutputAddresses.AccessibleName = "acLabelInputModuleOutputAddresses";
            this.labelInputModuleOutputAddresses.LabelLines = LabelLine.Line2;
            this.labelInputModuleOutputAddresses.Location = new Point(18, 126);
            this.labelInputModuleOutputAddresses.Name = "labelInputModuleOutputAddresses";
            this.labelInputModuleOutputAddresses.SchemaType = SchemaType.Plain;
            this.labelInputModuleOutputAddresses.Size = new Size(216, 18);
            this.labelInputModuleOutputAddresses.Style = LabelStyle.Default;
            this.labelInputModuleOutputAddresses.TabIndex = 8;
            this.labelInputModuleOutputAddresses.Text = "labelInputModuleOutputAddresses";
            this.labelInputModuleOutputAddresses.TextAlign = ContentAlignment.MiddleRight;
            this.labelInputModuleOutputAddresses.Tag = "Ax.InputModuleOutAddr?Configuration?PlainLabel";
            this.tbInputModuleOutputAddresses.AccessibleName = "acTbInputModuleOutputAddresses";
            this.tbInputModuleOutputAddresses.Enabled = false;
            this.tbInputModuleOutputAddresses.Location = new Point(240, 126);
            this.tbInputModuleOutputAddresses.Name = "tbInputModuleOutputAddresses";
            this.tbInputModuleOutputAddresses.ShouldValidateValue = false;
            this.tbInputModuleOutputAddresses.Size = new Size(144, 18);
            this.tbInputModuleOutputAddresses.TabIndex = 9;
            this.tbInputModuleOutputAddresses.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbInputModuleOutputAddresses.Tag = "Ax.InputModuleOutAddr?Configuration";

            // 
            // labelInputChannelNumber
            // 
            this.labelInputChannelNumber.AccessibleName = "acLabelInputChannelNumber";
            this.labelInputChannelNumber.LabelLines = LabelLine.Line2;
            this.labelInputChannelNumber.Location = new Point(18, 150);
            this.labelInputChannelNumber.Name = "labelInputChannelNumber";
            this.labelInputChannelNumber.SchemaType = SchemaType.Plain;
            this.labelInputChannelNumber.Size = new Size(216, 18);
            this.labelInputChannelNumber.Style = LabelStyle.Default;
            this.labelInputChannelNumber.TabIndex = 10;
            this.labelInputChannelNumber.Text = "labelInputChannelNumber";
            this.labelInputChannelNumber.TextAlign = ContentAlignment.MiddleRight;
            this.labelInputChannelNumber.Tag = "Ax.InputChannelNo?Configuration?PlainLabel";
            // 
            // tbInputChannelNumber
            // 
            this.tbInputChannelNumber.AccessibleName = "acTbInputChannelNumber";
            this.tbInputChannelNumber.Enabled = false;
            this.tbInputChannelNumber.Location = new Point(240, 150);
            this.tbInputChannelNumber.Name = "tbInputChannelNumber";
            this.tbInputChannelNumber.ShouldValidateValue = false;
            this.tbInputChannelNumber.Size = new Size(144, 18);
            this.tbInputChannelNumber.TabIndex = 11;
            this.tbInputChannelNumber.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbInputChannelNumber.Tag = "Ax.InputChannelNo?Configuration";
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.tbInputChannelNumber);
            this.gbGroupBox.Controls.Add(this.labelInputChannelNumber);
            this.gbGroupBox.Controls.Add(this.tbInputModuleOutputAddresses);
            this.gbGroupBox.Controls.Add(this.labelInputModuleOutputAddresses);
            this.gbGroupBox.Controls.Add(this.tbInputModuleInputAddresses);
            this.gbGroupBox.Controls.Add(this.labelInputModuleInputAddresses);
            this.gbGroupBox.Controls.Add(this.rbAbsoluteEncoder);
            this.gbGroupBox.Controls.Add(this.rbIncrementalEncoder);
            this.gbGroupBox.Controls.Add(this.tbInputUsingFB);
            this.gbGroupBox.Controls.Add(this.labelInputUsingFB);
            this.gbGroupBox.Controls.Add(this.cbInputModule);
            this.gbGroupBox.Controls.Add(this.labelInputModule);
            this.gbGroupBox.GroupBoxStyle = GroupBoxStyles.AreaDisplay;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = 0;
            this.gbGroupBox.Location = new Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new Size(708, 180);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // ucInputInterface
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "ucInputInterface";
            this.Size = new Size(732, 204);
            ((System.ComponentModel.ISupportInitialize)(this.tbInputUsingFB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputModuleInputAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputModuleOutputAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputChannelNumber)).EndInit();
            this.gbGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Label labelInputModule;
        private ComboBox cbInputModule;
        private Label labelInputUsingFB;
        private TextBox tbInputUsingFB;
        private RadioButton rbIncrementalEncoder;
        private RadioButton rbAbsoluteEncoder;
        private Label labelInputModuleInputAddresses;
        private TextBox tbInputModuleInputAddresses;
        private Label labelInputModuleOutputAddresses;
        private TextBox tbInputModuleOutputAddresses;
        private Label labelInputChannelNumber;
        private TextBox tbInputChannelNumber;
        private GroupBox gbGroupBox;
    }
}
