using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Commissioning
{
    public class CompositionControl : UserControl
    {
        private IContainer components;
        private Label OpitmizationHeaderLabel;
        private TextBox IRateTextBox;
        private Label PRateLabel;
        private TextBox PRateTextBox;
        private Button SendOptimizationValuesToCPUButton;
        private Label SendOptimizationValuesToCPULabel;
        private Label IRateLabel;
        private TextBox SetpointTextBox;
        private Label CurrentValuesHeaderLabel;
        /// <summary>
        /// Each Line*Label, and label2, is a black label strip two pixels thick with no text, used
        /// as a drawn connecting line.
        /// </summary>
        private Label Line2Label;
        private Label Line4Label;
        private Label Line3Label;
        private Label Line5Label;
        private Label Line1Label;
        private CheckBox ManualOutputCheckBox;
        private Label ControlValueUpLabel;
        private Button SendCurrentValuesToCPUButton;
        private GraphicsContainer graphicsContainer1;
        private TextBox InputTextBox;
        private Label InputLabel;
        private CheckBox ManualSetpointCheckBox;
        private Label SetpointLabel;
        private Label LBP;
        private LED ControlValueUpLED;
        private IconicButton ControlValueUpButton;
        private Label Line6Label;
        private Label ControlValueDownLabel;
        private Label Line7Label;
        private Label Line8Label;
        private IconicButton ControlValueDownButton;
        private LED ControlValueDownLED;
        private Label label2;
        private Label Line11Label;
        private LED UpperStopLED;
        private Label UpperStopLabel;
        private Label Line9Label;
        private Label Line12Label;
        private LED LowerStopLED;
        private Label LowerStopLabel;

        // Dependencies:
        // - ContSChartControlResources:OpitmizationHeaderLabelDisplayName
        // - ContSChartControlResources:CurrentValuesHeaderLabelDisplayName

        public CompositionControl()
        {
            this.InitializeComponent();
            // This must follow InitializeComponent, because Localize writes to header labels that
            // are created there.
            this.Localize();
        }

        private void Localize()
        {
            this.OpitmizationHeaderLabel.MultiLanguageText = new MultiLanguageString("OpitmizationHeaderLabelDisplayName", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContSChartControlResources));
            this.CurrentValuesHeaderLabel.MultiLanguageText = new MultiLanguageString("CurrentValuesHeaderLabelDisplayName", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContSChartControlResources));
        }

        protected override void Dispose(bool disposing)
        {
            // When called with disposing false, only the base cleanup runs.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Bitmaps are loaded from this class's resources under "control.property" keys. WinForms
        /// stacks controls added earlier above those added later.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CompositionControl));
            OpitmizationHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            IRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            PRateLabel = new Siemens.Automation.UI.Controls.Label();
            PRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            SendOptimizationValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            SendOptimizationValuesToCPULabel = new Siemens.Automation.UI.Controls.Label();
            IRateLabel = new Siemens.Automation.UI.Controls.Label();
            SetpointTextBox = new Siemens.Automation.UI.Controls.TextBox();
            CurrentValuesHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            Line2Label = new Siemens.Automation.UI.Controls.Label();
            Line4Label = new Siemens.Automation.UI.Controls.Label();
            Line3Label = new Siemens.Automation.UI.Controls.Label();
            Line5Label = new Siemens.Automation.UI.Controls.Label();
            Line1Label = new Siemens.Automation.UI.Controls.Label();
            ManualOutputCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            ControlValueUpLabel = new Siemens.Automation.UI.Controls.Label();
            SendCurrentValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            graphicsContainer1 = new Siemens.Automation.UI.Controls.GraphicsContainer();
            InputTextBox = new Siemens.Automation.UI.Controls.TextBox();
            InputLabel = new Siemens.Automation.UI.Controls.Label();
            ManualSetpointCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            SetpointLabel = new Siemens.Automation.UI.Controls.Label();
            LBP = new Siemens.Automation.UI.Controls.Label();
            ControlValueUpLED = new Siemens.Automation.UI.Controls.LED();
            ControlValueUpButton = new Siemens.Automation.UI.Controls.IconicButton();
            Line6Label = new Siemens.Automation.UI.Controls.Label();
            ControlValueDownLabel = new Siemens.Automation.UI.Controls.Label();
            Line7Label = new Siemens.Automation.UI.Controls.Label();
            Line8Label = new Siemens.Automation.UI.Controls.Label();
            ControlValueDownButton = new Siemens.Automation.UI.Controls.IconicButton();
            ControlValueDownLED = new Siemens.Automation.UI.Controls.LED();
            label2 = new Siemens.Automation.UI.Controls.Label();
            Line11Label = new Siemens.Automation.UI.Controls.Label();
            UpperStopLED = new Siemens.Automation.UI.Controls.LED();
            UpperStopLabel = new Siemens.Automation.UI.Controls.Label();
            Line9Label = new Siemens.Automation.UI.Controls.Label();
            Line12Label = new Siemens.Automation.UI.Controls.Label();
            LowerStopLED = new Siemens.Automation.UI.Controls.LED();
            LowerStopLabel = new Siemens.Automation.UI.Controls.Label();
            ((System.ComponentModel.ISupportInitialize)IRateTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PRateTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SetpointTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)InputTextBox).BeginInit();
            SuspendLayout();
            // 
            // OpitmizationHeaderLabel
            // 
            OpitmizationHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            OpitmizationHeaderLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            OpitmizationHeaderLabel.Location = new System.Drawing.Point(16, 8);
            OpitmizationHeaderLabel.Name = "OpitmizationHeaderLabel";
            OpitmizationHeaderLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            OpitmizationHeaderLabel.Size = new System.Drawing.Size(100, 18);
            OpitmizationHeaderLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            OpitmizationHeaderLabel.TabIndex = 1;
            OpitmizationHeaderLabel.Text = "Optimization";
            // 
            // IRateTextBox
            // 
            IRateTextBox.Location = new System.Drawing.Point(162, 150);
            IRateTextBox.Name = "IRateTextBox";
            IRateTextBox.ShouldValidateValue = true;
            IRateTextBox.Size = new System.Drawing.Size(66, 18);
            IRateTextBox.TabIndex = 5;
            IRateTextBox.Tag = "textBoxTi";
            IRateTextBox.Text = "24.691";
            IRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PRateLabel
            // 
            PRateLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            PRateLabel.Location = new System.Drawing.Point(2, 125);
            PRateLabel.Name = "PRateLabel";
            PRateLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            PRateLabel.Size = new System.Drawing.Size(150, 18);
            PRateLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            PRateLabel.TabIndex = 2;
            PRateLabel.Tag = "textBoxGain?Label";
            PRateLabel.Text = "P";
            PRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PRateTextBox
            // 
            PRateTextBox.Location = new System.Drawing.Point(162, 126);
            PRateTextBox.Name = "PRateTextBox";
            PRateTextBox.ShouldValidateValue = true;
            PRateTextBox.Size = new System.Drawing.Size(66, 18);
            PRateTextBox.TabIndex = 3;
            PRateTextBox.Tag = "textBoxGain";
            PRateTextBox.Text = "3.08";
            PRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SendOptimizationValuesToCPUButton
            // 
            SendOptimizationValuesToCPUButton.IconDisabled = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendOptimizationValuesToCPUButton.IconDisabled");
            SendOptimizationValuesToCPUButton.IconDown = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendOptimizationValuesToCPUButton.IconDown");
            SendOptimizationValuesToCPUButton.IconNormal = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendOptimizationValuesToCPUButton.IconNormal");
            SendOptimizationValuesToCPUButton.IconOver = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendOptimizationValuesToCPUButton.IconOver");
            SendOptimizationValuesToCPUButton.Location = new System.Drawing.Point(162, 174);
            SendOptimizationValuesToCPUButton.Name = "SendOptimizationValuesToCPUButton";
            SendOptimizationValuesToCPUButton.ShowIcon = (Siemens.Automation.UI.Controls.ShowIcon)0;
            SendOptimizationValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            SendOptimizationValuesToCPUButton.TabIndex = 6;
            SendOptimizationValuesToCPUButton.Tag = "SendOptimizationValuesToCPUButton";
            SendOptimizationValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // SendOptimizationValuesToCPULabel
            // 
            SendOptimizationValuesToCPULabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            SendOptimizationValuesToCPULabel.Location = new System.Drawing.Point(186, 174);
            SendOptimizationValuesToCPULabel.Name = "SendOptimizationValuesToCPULabel";
            SendOptimizationValuesToCPULabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            SendOptimizationValuesToCPULabel.Size = new System.Drawing.Size(186, 18);
            SendOptimizationValuesToCPULabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            SendOptimizationValuesToCPULabel.TabIndex = 7;
            SendOptimizationValuesToCPULabel.Tag = "SendOptimizationValuesToCPUButton?PlainLabel";
            SendOptimizationValuesToCPULabel.Text = "Load PID parameter to project";
            SendOptimizationValuesToCPULabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // IRateLabel
            // 
            IRateLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            IRateLabel.Location = new System.Drawing.Point(2, 149);
            IRateLabel.Name = "IRateLabel";
            IRateLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            IRateLabel.Size = new System.Drawing.Size(150, 18);
            IRateLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            IRateLabel.TabIndex = 4;
            IRateLabel.Tag = "textBoxTi?Label";
            IRateLabel.Text = "I";
            IRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetpointTextBox
            // 
            SetpointTextBox.Location = new System.Drawing.Point(480, 78);
            SetpointTextBox.Name = "SetpointTextBox";
            SetpointTextBox.ShouldValidateValue = true;
            SetpointTextBox.Size = new System.Drawing.Size(66, 18);
            SetpointTextBox.TabIndex = 11;
            SetpointTextBox.Tag = "textBoxSpInt";
            SetpointTextBox.Text = "75";
            SetpointTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CurrentValuesHeaderLabel
            // 
            CurrentValuesHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            CurrentValuesHeaderLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            CurrentValuesHeaderLabel.Location = new System.Drawing.Point(474, 8);
            CurrentValuesHeaderLabel.Name = "CurrentValuesHeaderLabel";
            CurrentValuesHeaderLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            CurrentValuesHeaderLabel.Size = new System.Drawing.Size(200, 18);
            CurrentValuesHeaderLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            CurrentValuesHeaderLabel.TabIndex = 8;
            CurrentValuesHeaderLabel.Text = "Current Values";
            // 
            // Line2Label
            // 
            Line2Label.BackColor = System.Drawing.Color.Black;
            Line2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line2Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line2Label.Location = new System.Drawing.Point(721, 86);
            Line2Label.Name = "Line2Label";
            Line2Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line2Label.Size = new System.Drawing.Size(176, 2);
            Line2Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line2Label.TabIndex = 27;
            Line2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line4Label
            // 
            Line4Label.BackColor = System.Drawing.Color.Black;
            Line4Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line4Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line4Label.Location = new System.Drawing.Point(608, 100);
            Line4Label.Name = "Line4Label";
            Line4Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line4Label.Size = new System.Drawing.Size(2, 38);
            Line4Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line4Label.TabIndex = 27;
            Line4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line3Label
            // 
            Line3Label.BackColor = System.Drawing.Color.Black;
            Line3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line3Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line3Label.Location = new System.Drawing.Point(542, 136);
            Line3Label.Name = "Line3Label";
            Line3Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line3Label.Size = new System.Drawing.Size(66, 2);
            Line3Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line3Label.TabIndex = 27;
            Line3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line5Label
            // 
            Line5Label.BackColor = System.Drawing.Color.Black;
            Line5Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line5Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line5Label.Location = new System.Drawing.Point(608, 99);
            Line5Label.Name = "Line5Label";
            Line5Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line5Label.Size = new System.Drawing.Size(72, 2);
            Line5Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line5Label.TabIndex = 27;
            Line5Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line1Label
            // 
            Line1Label.BackColor = System.Drawing.Color.Black;
            Line1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line1Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line1Label.Location = new System.Drawing.Point(542, 86);
            Line1Label.Name = "Line1Label";
            Line1Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line1Label.Size = new System.Drawing.Size(138, 2);
            Line1Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line1Label.TabIndex = 27;
            Line1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualOutputCheckBox
            // 
            ManualOutputCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 201, 21);
            ManualOutputCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            ManualOutputCheckBox.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            ManualOutputCheckBox.Location = new System.Drawing.Point(748, 30);
            ManualOutputCheckBox.Name = "ManualOutputCheckBox";
            ManualOutputCheckBox.ReadOnly = false;
            ManualOutputCheckBox.Size = new System.Drawing.Size(198, 21);
            ManualOutputCheckBox.TabIndex = 18;
            ManualOutputCheckBox.Tag = "LMNS_ON?Online";
            ManualOutputCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            ManualOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // ControlValueUpLabel
            // 
            ControlValueUpLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            ControlValueUpLabel.Location = new System.Drawing.Point(746, 54);
            ControlValueUpLabel.Name = "ControlValueUpLabel";
            ControlValueUpLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            ControlValueUpLabel.Size = new System.Drawing.Size(204, 18);
            ControlValueUpLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            ControlValueUpLabel.TabIndex = 19;
            ControlValueUpLabel.Tag = "QLMNUP?Online?Label";
            ControlValueUpLabel.Text = "Stellwert auf";
            ControlValueUpLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SendCurrentValuesToCPUButton
            // 
            SendCurrentValuesToCPUButton.IconDisabled = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendCurrentValuesToCPUButton.IconDisabled");
            SendCurrentValuesToCPUButton.IconDown = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendCurrentValuesToCPUButton.IconDown");
            SendCurrentValuesToCPUButton.IconNormal = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendCurrentValuesToCPUButton.IconNormal");
            SendCurrentValuesToCPUButton.IconOver = (System.Drawing.Bitmap)componentResourceManager.GetObject("SendCurrentValuesToCPUButton.IconOver");
            SendCurrentValuesToCPUButton.Location = new System.Drawing.Point(692, 126);
            SendCurrentValuesToCPUButton.Name = "SendCurrentValuesToCPUButton";
            SendCurrentValuesToCPUButton.ShowIcon = (Siemens.Automation.UI.Controls.ShowIcon)0;
            SendCurrentValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            SendCurrentValuesToCPUButton.TabIndex = 26;
            SendCurrentValuesToCPUButton.Tag = "SendCurrentValuesToCPUButton";
            SendCurrentValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // graphicsContainer1
            // 
            graphicsContainer1.DisabledImage = (System.Drawing.Image)componentResourceManager.GetObject("graphicsContainer1.DisabledImage");
            graphicsContainer1.DownImage = (System.Drawing.Image)componentResourceManager.GetObject("graphicsContainer1.DownImage");
            graphicsContainer1.Image = (System.Drawing.Image)componentResourceManager.GetObject("graphicsContainer1.Image");
            graphicsContainer1.Location = new System.Drawing.Point(678, 78);
            graphicsContainer1.Name = "graphicsContainer1";
            graphicsContainer1.NormalImage = (System.Drawing.Image)componentResourceManager.GetObject("graphicsContainer1.NormalImage");
            graphicsContainer1.OverImage = (System.Drawing.Image)componentResourceManager.GetObject("graphicsContainer1.OverImage");
            graphicsContainer1.ResizeMode = (Siemens.Automation.UI.Controls.GraphicsContainerResizeModes)2;
            graphicsContainer1.Size = new System.Drawing.Size(42, 42);
            graphicsContainer1.TabIndex = 25;
            graphicsContainer1.UseVisualStyleBackColor = true;
            // 
            // InputTextBox
            // 
            InputTextBox.Location = new System.Drawing.Point(480, 126);
            InputTextBox.Name = "InputTextBox";
            InputTextBox.ShouldValidateValue = true;
            InputTextBox.Size = new System.Drawing.Size(66, 18);
            InputTextBox.TabIndex = 13;
            InputTextBox.Tag = "textBoxPv";
            InputTextBox.Text = "75";
            InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // InputLabel
            // 
            InputLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            InputLabel.Location = new System.Drawing.Point(476, 102);
            InputLabel.Name = "InputLabel";
            InputLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            InputLabel.Size = new System.Drawing.Size(126, 21);
            InputLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            InputLabel.TabIndex = 12;
            InputLabel.Tag = "textBoxPv?Label";
            InputLabel.Text = "Input [%]";
            // 
            // ManualSetpointCheckBox
            // 
            ManualSetpointCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 15);
            ManualSetpointCheckBox.AutoSize = true;
            ManualSetpointCheckBox.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            ManualSetpointCheckBox.Location = new System.Drawing.Point(476, 30);
            ManualSetpointCheckBox.Name = "ManualSetpointCheckBox";
            ManualSetpointCheckBox.ReadOnly = false;
            ManualSetpointCheckBox.Size = new System.Drawing.Size(15, 15);
            ManualSetpointCheckBox.TabIndex = 9;
            ManualSetpointCheckBox.Tag = "SP_ON";
            ManualSetpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // SetpointLabel
            // 
            SetpointLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            SetpointLabel.Location = new System.Drawing.Point(476, 54);
            SetpointLabel.Name = "SetpointLabel";
            SetpointLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            SetpointLabel.Size = new System.Drawing.Size(138, 18);
            SetpointLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            SetpointLabel.TabIndex = 10;
            SetpointLabel.Tag = "textBoxSpInt?Label";
            SetpointLabel.Text = "Setpoint [%]";
            // 
            // LBP
            // 
            LBP.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            LBP.Location = new System.Drawing.Point(6, 42);
            LBP.Name = "LBP";
            LBP.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)0;
            LBP.Size = new System.Drawing.Size(150, 18);
            LBP.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            LBP.TabIndex = 32;
            LBP.Text = "P";
            LBP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ControlValueUpLED
            // 
            ControlValueUpLED.AccessibleName = "ControlValueUpLED";
            ControlValueUpLED.Enabled = false;
            ControlValueUpLED.iState = ((short)(0));
            ControlValueUpLED.Location = new System.Drawing.Point(896, 78);
            ControlValueUpLED.MaximumSize = new System.Drawing.Size(18, 18);
            ControlValueUpLED.MinimumSize = new System.Drawing.Size(18, 18);
            ControlValueUpLED.Name = "ControlValueUpLED";
            ControlValueUpLED.ScrollBarCustomizer = null;
            ControlValueUpLED.Size = new System.Drawing.Size(18, 18);
            ControlValueUpLED.TabIndex = 21;
            ControlValueUpLED.TabStop = false;
            ControlValueUpLED.Tag = "QLMNUP?Online";
            ControlValueUpLED.ToolTipRequired = true;
            // 
            // ControlValueUpButton
            // 
            ControlValueUpButton.ButtonLayout = (Siemens.Automation.UI.Controls.IconicButtonLayout)0;
            ControlValueUpButton.EnableAutoPreselect = true;
            ControlValueUpButton.IconDisabled = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueUpButton.IconDisabled");
            ControlValueUpButton.IconDown = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueUpButton.IconDown");
            ControlValueUpButton.IconNormal = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueUpButton.IconNormal");
            ControlValueUpButton.IconOver = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueUpButton.IconOver");
            ControlValueUpButton.Location = new System.Drawing.Point(920, 78);
            ControlValueUpButton.Name = "ControlValueUpButton";
            ControlValueUpButton.ShowIcon = (Siemens.Automation.UI.Controls.ShowIcon)0;
            ControlValueUpButton.Size = new System.Drawing.Size(18, 18);
            ControlValueUpButton.TabIndex = 20;
            ControlValueUpButton.Tag = "LMNUP?Online";
            ControlValueUpButton.UseVisualStyleBackColor = true;
            // 
            // Line6Label
            // 
            Line6Label.BackColor = System.Drawing.Color.Black;
            Line6Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line6Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line6Label.Location = new System.Drawing.Point(721, 111);
            Line6Label.Name = "Line6Label";
            Line6Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line6Label.Size = new System.Drawing.Size(21, 2);
            Line6Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line6Label.TabIndex = 27;
            Line6Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ControlValueDownLabel
            // 
            ControlValueDownLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            ControlValueDownLabel.Location = new System.Drawing.Point(747, 136);
            ControlValueDownLabel.Name = "ControlValueDownLabel";
            ControlValueDownLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            ControlValueDownLabel.Size = new System.Drawing.Size(204, 18);
            ControlValueDownLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            ControlValueDownLabel.TabIndex = 22;
            ControlValueDownLabel.Tag = "QLMNDN?Online?Label";
            ControlValueDownLabel.Text = "Stellwert zu";
            ControlValueDownLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Line7Label
            // 
            Line7Label.BackColor = System.Drawing.Color.Black;
            Line7Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line7Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line7Label.Location = new System.Drawing.Point(740, 111);
            Line7Label.Name = "Line7Label";
            Line7Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line7Label.Size = new System.Drawing.Size(2, 56);
            Line7Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line7Label.TabIndex = 27;
            Line7Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line8Label
            // 
            Line8Label.BackColor = System.Drawing.Color.Black;
            Line8Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line8Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line8Label.Location = new System.Drawing.Point(740, 166);
            Line8Label.Name = "Line8Label";
            Line8Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line8Label.Size = new System.Drawing.Size(156, 2);
            Line8Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line8Label.TabIndex = 27;
            Line8Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ControlValueDownButton
            // 
            ControlValueDownButton.ButtonLayout = (Siemens.Automation.UI.Controls.IconicButtonLayout)0;
            ControlValueDownButton.EnableAutoPreselect = true;
            ControlValueDownButton.IconDisabled = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueDownButton.IconDisabled");
            ControlValueDownButton.IconDown = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueDownButton.IconDown");
            ControlValueDownButton.IconNormal = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueDownButton.IconNormal");
            ControlValueDownButton.IconOver = (System.Drawing.Bitmap)componentResourceManager.GetObject("ControlValueDownButton.IconOver");
            ControlValueDownButton.Location = new System.Drawing.Point(920, 158);
            ControlValueDownButton.Name = "ControlValueDownButton";
            ControlValueDownButton.ShowIcon = (Siemens.Automation.UI.Controls.ShowIcon)0;
            ControlValueDownButton.Size = new System.Drawing.Size(18, 18);
            ControlValueDownButton.TabIndex = 23;
            ControlValueDownButton.Tag = "LMNDN?Online";
            ControlValueDownButton.UseVisualStyleBackColor = true;
            // 
            // ControlValueDownLED
            // 
            ControlValueDownLED.AccessibleName = "ControlValueDownLED";
            ControlValueDownLED.Enabled = false;
            ControlValueDownLED.iState = ((short)(0));
            ControlValueDownLED.Location = new System.Drawing.Point(896, 158);
            ControlValueDownLED.MaximumSize = new System.Drawing.Size(18, 18);
            ControlValueDownLED.MinimumSize = new System.Drawing.Size(18, 18);
            ControlValueDownLED.Name = "ControlValueDownLED";
            ControlValueDownLED.ScrollBarCustomizer = null;
            ControlValueDownLED.Size = new System.Drawing.Size(18, 18);
            ControlValueDownLED.TabIndex = 24;
            ControlValueDownLED.TabStop = false;
            ControlValueDownLED.Tag = "QLMNDN?Online";
            ControlValueDownLED.ToolTipRequired = true;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Black;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label2.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            label2.Location = new System.Drawing.Point(627, 111);
            label2.Name = "label2";
            label2.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            label2.Size = new System.Drawing.Size(52, 2);
            label2.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            label2.TabIndex = 27;
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line11Label
            // 
            Line11Label.BackColor = System.Drawing.Color.Black;
            Line11Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line11Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line11Label.Location = new System.Drawing.Point(627, 113);
            Line11Label.Name = "Line11Label";
            Line11Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line11Label.Size = new System.Drawing.Size(2, 120);
            Line11Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line11Label.TabIndex = 27;
            Line11Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpperStopLED
            // 
            UpperStopLED.AccessibleName = "UpperStopLED";
            UpperStopLED.Enabled = false;
            UpperStopLED.iState = ((short)(0));
            UpperStopLED.Location = new System.Drawing.Point(590, 178);
            UpperStopLED.MaximumSize = new System.Drawing.Size(18, 18);
            UpperStopLED.MinimumSize = new System.Drawing.Size(18, 18);
            UpperStopLED.Name = "UpperStopLED";
            UpperStopLED.ScrollBarCustomizer = null;
            UpperStopLED.Size = new System.Drawing.Size(18, 18);
            UpperStopLED.TabIndex = 15;
            UpperStopLED.TabStop = false;
            UpperStopLED.Tag = "LMNR_HS?Online";
            UpperStopLED.ToolTipRequired = true;
            // 
            // UpperStopLabel
            // 
            UpperStopLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            UpperStopLabel.Location = new System.Drawing.Point(404, 156);
            UpperStopLabel.Name = "UpperStopLabel";
            UpperStopLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            UpperStopLabel.Size = new System.Drawing.Size(204, 18);
            UpperStopLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            UpperStopLabel.TabIndex = 14;
            UpperStopLabel.Tag = "LMNR_HS?Online?Label";
            UpperStopLabel.Text = "Oberer Anschlag";
            UpperStopLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Line9Label
            // 
            Line9Label.BackColor = System.Drawing.Color.Black;
            Line9Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line9Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line9Label.Location = new System.Drawing.Point(608, 186);
            Line9Label.Name = "Line9Label";
            Line9Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line9Label.Size = new System.Drawing.Size(21, 2);
            Line9Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line9Label.TabIndex = 27;
            Line9Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line12Label
            // 
            Line12Label.BackColor = System.Drawing.Color.Black;
            Line12Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Line12Label.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            Line12Label.Location = new System.Drawing.Point(607, 231);
            Line12Label.Name = "Line12Label";
            Line12Label.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            Line12Label.Size = new System.Drawing.Size(21, 2);
            Line12Label.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            Line12Label.TabIndex = 27;
            Line12Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LowerStopLED
            // 
            LowerStopLED.AccessibleName = "LowerStopLED";
            LowerStopLED.Enabled = false;
            LowerStopLED.iState = ((short)(0));
            LowerStopLED.Location = new System.Drawing.Point(590, 223);
            LowerStopLED.MaximumSize = new System.Drawing.Size(18, 18);
            LowerStopLED.MinimumSize = new System.Drawing.Size(18, 18);
            LowerStopLED.Name = "LowerStopLED";
            LowerStopLED.ScrollBarCustomizer = null;
            LowerStopLED.Size = new System.Drawing.Size(18, 18);
            LowerStopLED.TabIndex = 17;
            LowerStopLED.TabStop = false;
            LowerStopLED.Tag = "LMNR_LS?Online";
            LowerStopLED.ToolTipRequired = true;
            // 
            // LowerStopLabel
            // 
            LowerStopLabel.LabelLines = (Siemens.Automation.UI.Controls.LabelLine)2;
            LowerStopLabel.Location = new System.Drawing.Point(404, 201);
            LowerStopLabel.Name = "LowerStopLabel";
            LowerStopLabel.SchemaType = (Siemens.Automation.UI.Controls.SchemaType)1;
            LowerStopLabel.Size = new System.Drawing.Size(204, 18);
            LowerStopLabel.Style = (Siemens.Automation.UI.Controls.LabelStyle)0;
            LowerStopLabel.TabIndex = 16;
            LowerStopLabel.Tag = "LMNR_LS?Online?Label";
            LowerStopLabel.Text = "Unterer Anschlag";
            LowerStopLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CompositionControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(InputTextBox);
            Controls.Add(graphicsContainer1);
            Controls.Add(Line12Label);
            Controls.Add(LowerStopLED);
            Controls.Add(LowerStopLabel);
            Controls.Add(Line9Label);
            Controls.Add(UpperStopLED);
            Controls.Add(UpperStopLabel);
            Controls.Add(Line11Label);
            Controls.Add(label2);
            Controls.Add(ControlValueDownButton);
            Controls.Add(ControlValueDownLED);
            Controls.Add(Line8Label);
            Controls.Add(Line7Label);
            Controls.Add(ControlValueDownLabel);
            Controls.Add(Line6Label);
            Controls.Add(ControlValueUpButton);
            Controls.Add(ControlValueUpLED);
            Controls.Add(SetpointTextBox);
            Controls.Add(CurrentValuesHeaderLabel);
            Controls.Add(Line2Label);
            Controls.Add(Line4Label);
            Controls.Add(Line3Label);
            Controls.Add(Line5Label);
            Controls.Add(Line1Label);
            Controls.Add(ManualOutputCheckBox);
            Controls.Add(ControlValueUpLabel);
            Controls.Add(SendCurrentValuesToCPUButton);
            Controls.Add(InputLabel);
            Controls.Add(ManualSetpointCheckBox);
            Controls.Add(SetpointLabel);
            Controls.Add(OpitmizationHeaderLabel);
            Controls.Add(IRateTextBox);
            Controls.Add(PRateLabel);
            Controls.Add(PRateTextBox);
            Controls.Add(SendOptimizationValuesToCPUButton);
            Controls.Add(SendOptimizationValuesToCPULabel);
            Controls.Add(IRateLabel);
            Name = "CompositionControl";
            Size = new System.Drawing.Size(957, 248);
            ((System.ComponentModel.ISupportInitialize)IRateTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)PRateTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)SetpointTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)InputTextBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
