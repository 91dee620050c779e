namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    partial class SSIAbsoluteEncoder
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSIAbsoluteEncoder));
            this.groupBox1 = new Siemens.Automation.UI.Controls.GroupBox();
            this.SsiFrameControl = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.SSIControl();
            this.InvertDirection = new Siemens.Automation.UI.Controls.CheckBox();
            this.CodeType = new Siemens.Automation.UI.Controls.ComboBox();
            this.MonoflopTime = new Siemens.Automation.UI.Controls.ComboBox();
            this.CodeTypeLabel = new Siemens.Automation.UI.Controls.Label();
            this.BaudRate = new Siemens.Automation.UI.Controls.ComboBox();
            this.MonoflopTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.Parity = new Siemens.Automation.UI.Controls.ComboBox();
            this.BaudRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.MSB = new Siemens.Automation.UI.Controls.TextBox();
            this.ParityLabel = new Siemens.Automation.UI.Controls.Label();
            this.MSBLabel = new Siemens.Automation.UI.Controls.Label();
            this.LSB = new Siemens.Automation.UI.Controls.TextBox();
            this.LSBLabel = new Siemens.Automation.UI.Controls.Label();
            this.FrameLength = new Siemens.Automation.UI.Controls.ComboBox();
            this.FrameLengthLabel = new Siemens.Automation.UI.Controls.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LSB)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.groupBox1.Controls.Add(this.SsiFrameControl);
            this.groupBox1.Controls.Add(this.InvertDirection);
            this.groupBox1.Controls.Add(this.CodeType);
            this.groupBox1.Controls.Add(this.MonoflopTime);
            this.groupBox1.Controls.Add(this.CodeTypeLabel);
            this.groupBox1.Controls.Add(this.BaudRate);
            this.groupBox1.Controls.Add(this.MonoflopTimeLabel);
            this.groupBox1.Controls.Add(this.Parity);
            this.groupBox1.Controls.Add(this.BaudRateLabel);
            this.groupBox1.Controls.Add(this.MSB);
            this.groupBox1.Controls.Add(this.ParityLabel);
            this.groupBox1.Controls.Add(this.MSBLabel);
            this.groupBox1.Controls.Add(this.LSB);
            this.groupBox1.Controls.Add(this.LSBLabel);
            this.groupBox1.Controls.Add(this.FrameLength);
            this.groupBox1.Controls.Add(this.FrameLengthLabel);
            this.groupBox1.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Style1;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(720, 414);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("Text_SSIAbsoluteEncoder", typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource));
            // 
            // SsiFrameControl
            // 
            this.SsiFrameControl.AccessibleName = "SsiFrameControl";
            this.SsiFrameControl.Adapter = null;
            this.SsiFrameControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.SsiFrameControl.FrameLength = 13;
            this.SsiFrameControl.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Style1;
            this.SsiFrameControl.HasParityBit = false;
            this.SsiFrameControl.Location = new System.Drawing.Point(12, 240);
            this.SsiFrameControl.LSB = 0;
            this.SsiFrameControl.MSB = 12;
            this.SsiFrameControl.Name = "SsiFrameControl";
            this.SsiFrameControl.Size = new System.Drawing.Size(696, 156);
            this.SsiFrameControl.TabIndex = 9;
            this.SsiFrameControl.TabStop = false;
            this.SsiFrameControl.Tag = "SSIParameters";
            // 
            // InvertDirection
            // 
            this.InvertDirection.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 15);
            this.InvertDirection.AutoSize = true;
            this.InvertDirection.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.InvertDirection.Location = new System.Drawing.Point(330, 210);
            this.InvertDirection.Name = "InvertDirection";
            this.InvertDirection.ReadOnly = false;
            this.InvertDirection.Size = new System.Drawing.Size(15, 15);
            this.InvertDirection.TabIndex = 8;
            this.InvertDirection.Tag = "Configuration.SSIParam.InvertDirection";
            this.InvertDirection.UseVisualStyleBackColor = true;
            // 
            // CodeType
            // 
            this.CodeType.AccessibleName = "CodeType";
            this.CodeType.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.FormWidth;
            this.CodeType.DisplayContextMenu = true;
            this.CodeType.FormattingEnabled = true;
            this.CodeType.ImageList = null;
            this.CodeType.ItemHeight = 12;
            this.CodeType.Location = new System.Drawing.Point(330, 66);
            this.CodeType.MaxDropDownItems = 12;
            this.CodeType.MouseHover = false;
            this.CodeType.MultiLanguageText = null;
            this.CodeType.Name = "CodeType";
            this.CodeType.PromptText = null;
            this.CodeType.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("CodeType.SeparatorsList")));
            this.CodeType.ShowPromptText = false;
            this.CodeType.ShowUnitText = false;
            this.CodeType.Size = new System.Drawing.Size(282, 18);
            this.CodeType.TabIndex = 2;
            this.CodeType.Tag = "Configuration.SSIParam.CodeType";
            this.CodeType.UnitText = null;
            // 
            // MonoflopTime
            // 
            this.MonoflopTime.AccessibleName = "MonoflopTime";
            this.MonoflopTime.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.FormWidth;
            this.MonoflopTime.DisplayContextMenu = true;
            this.MonoflopTime.FormattingEnabled = true;
            this.MonoflopTime.ImageList = null;
            this.MonoflopTime.ItemHeight = 12;
            this.MonoflopTime.Location = new System.Drawing.Point(330, 114);
            this.MonoflopTime.MaxDropDownItems = 12;
            this.MonoflopTime.MouseHover = false;
            this.MonoflopTime.MultiLanguageText = null;
            this.MonoflopTime.Name = "MonoflopTime";
            this.MonoflopTime.PromptText = null;
            this.MonoflopTime.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("MonoflopTime.SeparatorsList")));
            this.MonoflopTime.ShowPromptText = false;
            this.MonoflopTime.ShowUnitText = false;
            this.MonoflopTime.Size = new System.Drawing.Size(282, 18);
            this.MonoflopTime.TabIndex = 4;
            this.MonoflopTime.Tag = "Configuration.SSIParam.MonoflopTime";
            this.MonoflopTime.UnitText = null;
            // 
            // CodeTypeLabel
            // 
            this.CodeTypeLabel.AccessibleName = "CodeTypeLabel";
            this.CodeTypeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.CodeTypeLabel.Location = new System.Drawing.Point(18, 66);
            this.CodeTypeLabel.Name = "CodeTypeLabel";
            this.CodeTypeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.CodeTypeLabel.Size = new System.Drawing.Size(306, 18);
            this.CodeTypeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CodeTypeLabel.TabIndex = 1;
            this.CodeTypeLabel.Tag = "Configuration.SSIParam.CodeType?Label";
            this.CodeTypeLabel.Text = "CodeType label";
            this.CodeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BaudRate
            // 
            this.BaudRate.AccessibleName = "BaudRate";
            this.BaudRate.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.FormWidth;
            this.BaudRate.DisplayContextMenu = true;
            this.BaudRate.FormattingEnabled = true;
            this.BaudRate.ImageList = null;
            this.BaudRate.ItemHeight = 12;
            this.BaudRate.Location = new System.Drawing.Point(330, 90);
            this.BaudRate.MaxDropDownItems = 12;
            this.BaudRate.MouseHover = false;
            this.BaudRate.MultiLanguageText = null;
            this.BaudRate.Name = "BaudRate";
            this.BaudRate.PromptText = null;
            this.BaudRate.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("BaudRate.SeparatorsList")));
            this.BaudRate.ShowPromptText = false;
            this.BaudRate.ShowUnitText = false;
            this.BaudRate.Size = new System.Drawing.Size(282, 18);
            this.BaudRate.TabIndex = 3;
            this.BaudRate.Tag = "Configuration.SSIParam.BaudRate";
            this.BaudRate.UnitText = null;
            // 
            // MonoflopTimeLabel
            // 
            this.MonoflopTimeLabel.AccessibleName = "MonoflopTimeLabel";
            this.MonoflopTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.MonoflopTimeLabel.Location = new System.Drawing.Point(18, 114);
            this.MonoflopTimeLabel.Name = "MonoflopTimeLabel";
            this.MonoflopTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.MonoflopTimeLabel.Size = new System.Drawing.Size(306, 18);
            this.MonoflopTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.MonoflopTimeLabel.TabIndex = 1;
            this.MonoflopTimeLabel.Tag = "Configuration.SSIParam.MonoflopTime?Label";
            this.MonoflopTimeLabel.Text = "MonoflopTime label";
            this.MonoflopTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Parity
            // 
            this.Parity.AccessibleName = "Parity";
            this.Parity.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.FormWidth;
            this.Parity.DisplayContextMenu = true;
            this.Parity.FormattingEnabled = true;
            this.Parity.ImageList = null;
            this.Parity.ItemHeight = 12;
            this.Parity.Location = new System.Drawing.Point(330, 138);
            this.Parity.MaxDropDownItems = 12;
            this.Parity.MouseHover = false;
            this.Parity.MultiLanguageText = null;
            this.Parity.Name = "Parity";
            this.Parity.PromptText = null;
            this.Parity.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("Parity.SeparatorsList")));
            this.Parity.ShowPromptText = false;
            this.Parity.ShowUnitText = false;
            this.Parity.Size = new System.Drawing.Size(282, 18);
            this.Parity.TabIndex = 5;
            this.Parity.Tag = "Configuration.SSIParam.Parity";
            this.Parity.UnitText = null;
            // 
            // BaudRateLabel
            // 
            this.BaudRateLabel.AccessibleName = "BaudRateLabel";
            this.BaudRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.BaudRateLabel.Location = new System.Drawing.Point(18, 90);
            this.BaudRateLabel.Name = "BaudRateLabel";
            this.BaudRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.BaudRateLabel.Size = new System.Drawing.Size(306, 18);
            this.BaudRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.BaudRateLabel.TabIndex = 1;
            this.BaudRateLabel.Tag = "Configuration.SSIParam.BaudRate?Label";
            this.BaudRateLabel.Text = "BaudRate label";
            this.BaudRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MSB
            // 
            this.MSB.AccessibleName = "MSB";
            this.MSB.Location = new System.Drawing.Point(330, 186);
            this.MSB.Name = "MSB";
            this.MSB.ShouldValidateValue = true;
            this.MSB.Size = new System.Drawing.Size(282, 18);
            this.MSB.TabIndex = 7;
            this.MSB.Tag = "Configuration.SSIParam.MSB";
            this.MSB.Text = "";
            // 
            // ParityLabel
            // 
            this.ParityLabel.AccessibleName = "ParityLabel";
            this.ParityLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.ParityLabel.Location = new System.Drawing.Point(18, 138);
            this.ParityLabel.Name = "ParityLabel";
            this.ParityLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.ParityLabel.Size = new System.Drawing.Size(306, 18);
            this.ParityLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ParityLabel.TabIndex = 1;
            this.ParityLabel.Tag = "Configuration.SSIParam.Parity?Label";
            this.ParityLabel.Text = "Parity label";
            this.ParityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MSBLabel
            // 
            this.MSBLabel.AccessibleName = "MSBLabel";
            this.MSBLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.MSBLabel.Location = new System.Drawing.Point(18, 186);
            this.MSBLabel.Name = "MSBLabel";
            this.MSBLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.MSBLabel.Size = new System.Drawing.Size(306, 18);
            this.MSBLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.MSBLabel.TabIndex = 1;
            this.MSBLabel.Tag = "Configuration.SSIParam.MSB?Label";
            this.MSBLabel.Text = "MSB label";
            this.MSBLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LSB
            // 
            this.LSB.AccessibleName = "LSB";
            this.LSB.Location = new System.Drawing.Point(330, 162);
            this.LSB.Name = "LSB";
            this.LSB.ShouldValidateValue = true;
            this.LSB.Size = new System.Drawing.Size(282, 18);
            this.LSB.TabIndex = 6;
            this.LSB.Tag = "Configuration.SSIParam.LSB";
            this.LSB.Text = "";
            // 
            // LSBLabel
            // 
            this.LSBLabel.AccessibleName = "LSBLabel";
            this.LSBLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.LSBLabel.Location = new System.Drawing.Point(18, 162);
            this.LSBLabel.Name = "LSBLabel";
            this.LSBLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.LSBLabel.Size = new System.Drawing.Size(306, 18);
            this.LSBLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.LSBLabel.TabIndex = 1;
            this.LSBLabel.Tag = "Configuration.SSIParam.LSB?Label";
            this.LSBLabel.Text = "LSB label";
            this.LSBLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrameLength
            // 
            this.FrameLength.AccessibleName = "FrameLength";
            this.FrameLength.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.FormWidth;
            this.FrameLength.DisplayContextMenu = true;
            this.FrameLength.FormattingEnabled = true;
            this.FrameLength.ImageList = null;
            this.FrameLength.ItemHeight = 12;
            this.FrameLength.Location = new System.Drawing.Point(330, 42);
            this.FrameLength.MaxDropDownItems = 12;
            this.FrameLength.MouseHover = false;
            this.FrameLength.MultiLanguageText = null;
            this.FrameLength.Name = "FrameLength";
            this.FrameLength.PromptText = null;
            this.FrameLength.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("BaudRate.SeparatorsList")));
            this.FrameLength.ShowPromptText = false;
            this.FrameLength.ShowUnitText = false;
            this.FrameLength.Size = new System.Drawing.Size(282, 18);
            this.FrameLength.TabIndex = 1;
            this.FrameLength.Tag = "Configuration.SSIParam.FrameLength";
            this.FrameLength.UnitText = null;
            // 
            // FrameLengthLabel
            // 
            this.FrameLengthLabel.AccessibleName = "FrameLengthLabel";
            this.FrameLengthLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.One;
            this.FrameLengthLabel.Location = new System.Drawing.Point(18, 42);
            this.FrameLengthLabel.Name = "FrameLengthLabel";
            this.FrameLengthLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.FrameLengthLabel.Size = new System.Drawing.Size(306, 18);
            this.FrameLengthLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.FrameLengthLabel.TabIndex = 1;
            this.FrameLengthLabel.Tag = "Configuration.SSIParam.FrameLength?Label";
            this.FrameLengthLabel.Text = "Frame length label";
            this.FrameLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SSIAbsoluteEncoder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "SSIAbsoluteEncoder";
            this.Size = new System.Drawing.Size(744, 468);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LSB)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created the group box control.
        /// </summary>
        private Siemens.Automation.UI.Controls.GroupBox groupBox1;

        /// <summary>
        /// The Label for the frame length control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label FrameLengthLabel;
        /// <summary>
        /// The combo box for the frame length setting.
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox FrameLength;

        /// <summary>
        /// LSB textbox
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox LSB;
        /// <summary>
        /// The Label for the least significant bit position control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label LSBLabel;
        /// <summary>
        /// MSB textbox
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox MSB;
        /// <summary>
        /// The Label for the most significant bit position control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label MSBLabel;
        /// <summary>
        /// The combo box for the parity setting.
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox Parity;
        /// <summary>
        /// The Label for the parity control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label ParityLabel;
        /// <summary>
        /// The combo box for the baud rate setting.
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox BaudRate;
        /// <summary>
        /// The Label for the baud rate control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label BaudRateLabel;
        /// <summary>
        /// The combo box for the monoflop time setting.
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox MonoflopTime;
        /// <summary>
        /// The Label for the moniflop time control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label MonoflopTimeLabel;
        /// <summary>
        /// The combo box for the code type setting.
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox CodeType;
        /// <summary>
        /// Tge Label for the Code type control.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label CodeTypeLabel;
        /// <summary>
        /// The control to represent the frame structure.
        /// </summary>
        private SSIControl SsiFrameControl;
        /// <summary>
        /// CheckBox to invert the direction of the rotation of the encoder.
        /// </summary>
        private Siemens.Automation.UI.Controls.CheckBox InvertDirection;
    }
}
