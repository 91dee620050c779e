using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;

using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning
{
    /// <summary>
    /// Tune the PID parameter
    /// </summary>
    public class CompositionControl : Siemens.Automation.UI.Controls.UserControl
    {
        #region CompositionControl()

        /// <summary>
        /// Constructor of CompositionControl - Class.
        /// Constructs and initializes the control instance and its child controls.
        /// </summary>
        public CompositionControl()
        {
            // This must run before Localize, because Localize sets properties on the header
            // labels, which stay null until this call creates them.
            InitializeComponent();
            // The fixed English header texts set in the designer are replaced here by strings
            // looked up in the resources.
            Localize();
        }

        #endregion

        #region Localize()

        /// <summary>
        /// Adapt the texts according to themultilingual support
        /// </summary>
        void Localize()
        {
            // The key "OptimizationHeaderLabelDisplayName" is resolved against
            // TContSChartControlResources, so a missing key affects only this header.
            OptimizationHeaderLabel.MultiLanguageText =
                new MultiLanguageString("OptimizationHeaderLabelDisplayName",
                typeof(Siemens.Welrator.Tech.PIDClassic.Resources.TContSChartControlResources));

            CurrentValuesHeaderLabel.MultiLanguageText =
                new MultiLanguageString("CurrentValuesHeaderLabelDisplayName",
                typeof(Siemens.Welrator.Tech.PIDClassic.Resources.TContSChartControlResources));
        }

        #endregion

        #region Dispose()

        /// <summary>
        /// Clean up any resources being used.
        /// Cleans up all used resources (incl. child controls).
        /// </summary>
        /// <param name="disposing">
        /// Specifies if all resources are disposed (true) 
        /// or resources used to extend the CLR functionality only (false).
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps this branch
            // from throwing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, and it disposes the child
            // controls held in Controls.
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent()

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// Creates and initializes all used child controls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompositionControl));
            this.OptimizationHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            this.IRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.PRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.PRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.SendOptimizationValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            this.SendOptimizationValuesToCPULabel = new Siemens.Automation.UI.Controls.Label();
            this.IRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.SetpointTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.CurrentValuesHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            this.Line2Label = new Siemens.Automation.UI.Controls.Label();
            this.Line4Label = new Siemens.Automation.UI.Controls.Label();
            this.Line3Label = new Siemens.Automation.UI.Controls.Label();
            this.Line5Label = new Siemens.Automation.UI.Controls.Label();
            this.Line1Label = new Siemens.Automation.UI.Controls.Label();
            this.ManualOutputCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.ControlValueUpLabel = new Siemens.Automation.UI.Controls.Label();
            this.SendCurrentValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            this.graphicsContainer1 = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.InputTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.InputLabel = new Siemens.Automation.UI.Controls.Label();
            this.ManualSetpointCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetpointLabel = new Siemens.Automation.UI.Controls.Label();
            this.LBP = new Siemens.Automation.UI.Controls.Label();
            this.ControlValueUpLED = new Siemens.Automation.UI.Controls.LED();
            this.ControlValueUpButton = new Siemens.Automation.UI.Controls.IconicButton();
            this.Line6Label = new Siemens.Automation.UI.Controls.Label();
            this.ControlValueDownLabel = new Siemens.Automation.UI.Controls.Label();
            this.Line7Label = new Siemens.Automation.UI.Controls.Label();
            this.Line8Label = new Siemens.Automation.UI.Controls.Label();
            this.ControlValueDownButton = new Siemens.Automation.UI.Controls.IconicButton();
            this.ControlValueDownLED = new Siemens.Automation.UI.Controls.LED();
            this.label2 = new Siemens.Automation.UI.Controls.Label();
            this.Line11Label = new Siemens.Automation.UI.Controls.Label();
            this.UpperStopLED = new Siemens.Automation.UI.Controls.LED();
            this.UpperStopLabel = new Siemens.Automation.UI.Controls.Label();
            this.Line9Label = new Siemens.Automation.UI.Controls.Label();
            this.Line12Label = new Siemens.Automation.UI.Controls.Label();
            this.LowerStopLED = new Siemens.Automation.UI.Controls.LED();
            this.LowerStopLabel = new Siemens.Automation.UI.Controls.Label();
            this.QuantifierLabel = new Siemens.Automation.UI.Controls.Label();
            this.QuantifierTextBox = new Siemens.Automation.UI.Controls.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetpointTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantifierTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // OptimizationHeaderLabel
            // 
            this.OptimizationHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.OptimizationHeaderLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.OptimizationHeaderLabel.Location = new System.Drawing.Point(16, 8);
            this.OptimizationHeaderLabel.Name = "OptimizationHeaderLabel";
            this.OptimizationHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.OptimizationHeaderLabel.Size = new System.Drawing.Size(100, 18);
            this.OptimizationHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.OptimizationHeaderLabel.TabIndex = 1;
            this.OptimizationHeaderLabel.Text = "Optimization";
            // 
            // IRateTextBox
            // 
            this.IRateTextBox.Location = new System.Drawing.Point(192, 102);
            this.IRateTextBox.Name = "IRateTextBox";
            this.IRateTextBox.ShouldValidateValue = true;
            this.IRateTextBox.Size = new System.Drawing.Size(66, 18);
            this.IRateTextBox.TabIndex = 5;
            this.IRateTextBox.Tag = "textBoxTi";
            this.IRateTextBox.Text = "24.691";
            this.IRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PRateLabel
            // 
            this.PRateLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.PRateLabel.Location = new System.Drawing.Point(0, 78);
            this.PRateLabel.Name = "PRateLabel";
            this.PRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.PRateLabel.Size = new System.Drawing.Size(186, 18);
            this.PRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.PRateLabel.TabIndex = 2;
            this.PRateLabel.Tag = "textBoxGain?Label";
            this.PRateLabel.Text = "P";
            this.PRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PRateTextBox
            // 
            this.PRateTextBox.Location = new System.Drawing.Point(192, 78);
            this.PRateTextBox.Name = "PRateTextBox";
            this.PRateTextBox.ShouldValidateValue = true;
            this.PRateTextBox.Size = new System.Drawing.Size(66, 18);
            this.PRateTextBox.TabIndex = 3;
            this.PRateTextBox.Tag = "textBoxGain";
            this.PRateTextBox.Text = "3.08";
            this.PRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SendOptimizationValuesToCPUButton
            // 
            this.SendOptimizationValuesToCPUButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDisabled")));
            this.SendOptimizationValuesToCPUButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDown")));
            this.SendOptimizationValuesToCPUButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconNormal")));
            this.SendOptimizationValuesToCPUButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconOver")));
            this.SendOptimizationValuesToCPUButton.Location = new System.Drawing.Point(192, 150);
            this.SendOptimizationValuesToCPUButton.Name = "SendOptimizationValuesToCPUButton";
            this.SendOptimizationValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.IconInCenter;
            this.SendOptimizationValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            this.SendOptimizationValuesToCPUButton.TabIndex = 8;
            this.SendOptimizationValuesToCPUButton.Tag = "SendOptimizationValuesToCPUButton";
            this.SendOptimizationValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // SendOptimizationValuesToCPULabel
            // 
            this.SendOptimizationValuesToCPULabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.SendOptimizationValuesToCPULabel.Location = new System.Drawing.Point(216, 150);
            this.SendOptimizationValuesToCPULabel.Name = "SendOptimizationValuesToCPULabel";
            this.SendOptimizationValuesToCPULabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.SendOptimizationValuesToCPULabel.Size = new System.Drawing.Size(186, 18);
            this.SendOptimizationValuesToCPULabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.SendOptimizationValuesToCPULabel.TabIndex = 9;
            this.SendOptimizationValuesToCPULabel.Tag = "SendOptimizationValuesToCPUButton?PlainLabel";
            this.SendOptimizationValuesToCPULabel.Text = "Load PID parameter to project";
            this.SendOptimizationValuesToCPULabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // IRateLabel
            // 
            this.IRateLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.IRateLabel.Location = new System.Drawing.Point(0, 102);
            this.IRateLabel.Name = "IRateLabel";
            this.IRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.IRateLabel.Size = new System.Drawing.Size(186, 18);
            this.IRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.IRateLabel.TabIndex = 4;
            this.IRateLabel.Tag = "textBoxTi?Label";
            this.IRateLabel.Text = "I";
            this.IRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetpointTextBox
            // 
            this.SetpointTextBox.Location = new System.Drawing.Point(480, 78);
            this.SetpointTextBox.Name = "SetpointTextBox";
            this.SetpointTextBox.ShouldValidateValue = true;
            this.SetpointTextBox.Size = new System.Drawing.Size(66, 18);
            this.SetpointTextBox.TabIndex = 13;
            this.SetpointTextBox.Tag = "textBoxSpInt";
            this.SetpointTextBox.Text = "75";
            this.SetpointTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CurrentValuesHeaderLabel
            // 
            this.CurrentValuesHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
            this.CurrentValuesHeaderLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.CurrentValuesHeaderLabel.Location = new System.Drawing.Point(474, 8);
            this.CurrentValuesHeaderLabel.Name = "CurrentValuesHeaderLabel";
            this.CurrentValuesHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.CurrentValuesHeaderLabel.Size = new System.Drawing.Size(200, 18);
            this.CurrentValuesHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.CurrentValuesHeaderLabel.TabIndex = 10;
            this.CurrentValuesHeaderLabel.Text = "Current Values";
            // 
            // Line2Label
            // 
            this.Line2Label.BackColor = System.Drawing.Color.Black;
            this.Line2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line2Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line2Label.Location = new System.Drawing.Point(721, 86);
            this.Line2Label.Name = "Line2Label";
            this.Line2Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line2Label.Size = new System.Drawing.Size(176, 2);
            this.Line2Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line2Label.TabIndex = 28;
            this.Line2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line4Label
            // 
            this.Line4Label.BackColor = System.Drawing.Color.Black;
            this.Line4Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line4Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line4Label.Location = new System.Drawing.Point(608, 100);
            this.Line4Label.Name = "Line4Label";
            this.Line4Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line4Label.Size = new System.Drawing.Size(2, 38);
            this.Line4Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line4Label.TabIndex = 28;
            this.Line4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line3Label
            // 
            this.Line3Label.BackColor = System.Drawing.Color.Black;
            this.Line3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line3Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line3Label.Location = new System.Drawing.Point(542, 136);
            this.Line3Label.Name = "Line3Label";
            this.Line3Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line3Label.Size = new System.Drawing.Size(66, 2);
            this.Line3Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line3Label.TabIndex = 28;
            this.Line3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line5Label
            // 
            this.Line5Label.BackColor = System.Drawing.Color.Black;
            this.Line5Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line5Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line5Label.Location = new System.Drawing.Point(608, 99);
            this.Line5Label.Name = "Line5Label";
            this.Line5Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line5Label.Size = new System.Drawing.Size(72, 2);
            this.Line5Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line5Label.TabIndex = 28;
            this.Line5Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line1Label
            // 
            this.Line1Label.BackColor = System.Drawing.Color.Black;
            this.Line1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line1Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line1Label.Location = new System.Drawing.Point(542, 86);
            this.Line1Label.Name = "Line1Label";
            this.Line1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line1Label.Size = new System.Drawing.Size(138, 2);
            this.Line1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line1Label.TabIndex = 28;
            this.Line1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualOutputCheckBox
            // 
            this.ManualOutputCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 201, 21);
            this.ManualOutputCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ManualOutputCheckBox.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.ManualOutputCheckBox.Location = new System.Drawing.Point(748, 30);
            this.ManualOutputCheckBox.Name = "ManualOutputCheckBox";
            this.ManualOutputCheckBox.ReadOnly = false;
            this.ManualOutputCheckBox.Size = new System.Drawing.Size(198, 21);
            this.ManualOutputCheckBox.TabIndex = 20;
            this.ManualOutputCheckBox.Tag = "LMNS_ON?Online";
            this.ManualOutputCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ManualOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // ControlValueUpLabel
            // 
            this.ControlValueUpLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.ControlValueUpLabel.Location = new System.Drawing.Point(746, 54);
            this.ControlValueUpLabel.Name = "ControlValueUpLabel";
            this.ControlValueUpLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.ControlValueUpLabel.Size = new System.Drawing.Size(204, 18);
            this.ControlValueUpLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.ControlValueUpLabel.TabIndex = 21;
            this.ControlValueUpLabel.Tag = "QLMNUP?Online?Label";
            this.ControlValueUpLabel.Text = "Stellwert auf";
            this.ControlValueUpLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SendCurrentValuesToCPUButton
            // 
            this.SendCurrentValuesToCPUButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconDisabled")));
            this.SendCurrentValuesToCPUButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconDown")));
            this.SendCurrentValuesToCPUButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconNormal")));
            this.SendCurrentValuesToCPUButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconOver")));
            this.SendCurrentValuesToCPUButton.Location = new System.Drawing.Point(692, 126);
            this.SendCurrentValuesToCPUButton.Name = "SendCurrentValuesToCPUButton";
            this.SendCurrentValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.IconInCenter;
            this.SendCurrentValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            this.SendCurrentValuesToCPUButton.TabIndex = 27;
            this.SendCurrentValuesToCPUButton.Tag = "SendCurrentValuesToCPUButton";
            this.SendCurrentValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // graphicsContainer1
            // 
            this.graphicsContainer1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DisabledImage")));
            this.graphicsContainer1.DownImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DownImage")));
            this.graphicsContainer1.Image = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.Image")));
            this.graphicsContainer1.Location = new System.Drawing.Point(678, 78);
            this.graphicsContainer1.Name = "graphicsContainer1";
            this.graphicsContainer1.NormalImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.NormalImage")));
            this.graphicsContainer1.OverImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.OverImage")));
            this.graphicsContainer1.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.DisproportionateResize;
            this.graphicsContainer1.Size = new System.Drawing.Size(42, 42);
            this.graphicsContainer1.TabIndex = 28;
            this.graphicsContainer1.UseVisualStyleBackColor = true;
            // 
            // InputTextBox
            // 
            this.InputTextBox.Location = new System.Drawing.Point(480, 126);
            this.InputTextBox.Name = "InputTextBox";
            this.InputTextBox.ShouldValidateValue = true;
            this.InputTextBox.Size = new System.Drawing.Size(66, 18);
            this.InputTextBox.TabIndex = 15;
            this.InputTextBox.Tag = "textBoxPv";
            this.InputTextBox.Text = "75";
            this.InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // InputLabel
            // 
            this.InputLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.InputLabel.Location = new System.Drawing.Point(476, 102);
            this.InputLabel.Name = "InputLabel";
            this.InputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.InputLabel.Size = new System.Drawing.Size(126, 21);
            this.InputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.InputLabel.TabIndex = 14;
            this.InputLabel.Tag = "textBoxPv?Label";
            this.InputLabel.Text = "Input [%]";
            // 
            // ManualSetpointCheckBox
            // 
            this.ManualSetpointCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 15);
            this.ManualSetpointCheckBox.AutoSize = true;
            this.ManualSetpointCheckBox.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.ManualSetpointCheckBox.Location = new System.Drawing.Point(476, 30);
            this.ManualSetpointCheckBox.Name = "ManualSetpointCheckBox";
            this.ManualSetpointCheckBox.ReadOnly = false;
            this.ManualSetpointCheckBox.Size = new System.Drawing.Size(15, 15);
            this.ManualSetpointCheckBox.TabIndex = 11;
            this.ManualSetpointCheckBox.Tag = "SP_ON";
            this.ManualSetpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // SetpointLabel
            // 
            this.SetpointLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.SetpointLabel.Location = new System.Drawing.Point(476, 54);
            this.SetpointLabel.Name = "SetpointLabel";
            this.SetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.SetpointLabel.Size = new System.Drawing.Size(138, 18);
            this.SetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.SetpointLabel.TabIndex = 12;
            this.SetpointLabel.Tag = "textBoxSpInt?Label";
            this.SetpointLabel.Text = "Setpoint [%]";
            // 
            // LBP
            // 
            this.LBP.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.LBP.Location = new System.Drawing.Point(6, 42);
            this.LBP.Name = "LBP";
            this.LBP.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.LBP.Size = new System.Drawing.Size(150, 18);
            this.LBP.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.LBP.TabIndex = 32;
            this.LBP.Text = "P";
            this.LBP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ControlValueUpLED
            // 
            this.ControlValueUpLED.AccessibleName = "ControlValueUpLED";
            this.ControlValueUpLED.Enabled = false;
            this.ControlValueUpLED.iState = ((short)(0));
            this.ControlValueUpLED.Location = new System.Drawing.Point(896, 78);
            this.ControlValueUpLED.MaximumSize = new System.Drawing.Size(18, 18);
            this.ControlValueUpLED.MinimumSize = new System.Drawing.Size(18, 18);
            this.ControlValueUpLED.Name = "ControlValueUpLED";
            this.ControlValueUpLED.ScrollBarCustomizer = null;
            this.ControlValueUpLED.Size = new System.Drawing.Size(18, 18);
            this.ControlValueUpLED.TabIndex = 23;
            this.ControlValueUpLED.TabStop = false;
            this.ControlValueUpLED.Tag = "QLMNUP?Online";
            this.ControlValueUpLED.ToolTipRequired = true;
            // 
            // ControlValueUpButton
            // 
            this.ControlValueUpButton.ButtonLayout = Siemens.Automation.UI.Controls.IconicButtonLayout.OnlyIcon;
            this.ControlValueUpButton.EnableAutoPreselect = true;
            this.ControlValueUpButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueUpButton.IconDisabled")));
            this.ControlValueUpButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueUpButton.IconDown")));
            this.ControlValueUpButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueUpButton.IconNormal")));
            this.ControlValueUpButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueUpButton.IconOver")));
            this.ControlValueUpButton.Location = new System.Drawing.Point(920, 78);
            this.ControlValueUpButton.Name = "ControlValueUpButton";
            this.ControlValueUpButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.IconInCenter;
            this.ControlValueUpButton.Size = new System.Drawing.Size(18, 18);
            this.ControlValueUpButton.TabIndex = 22;
            this.ControlValueUpButton.Tag = "LMNUP?Online";
            this.ControlValueUpButton.UseVisualStyleBackColor = true;
            // 
            // Line6Label
            // 
            this.Line6Label.BackColor = System.Drawing.Color.Black;
            this.Line6Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line6Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line6Label.Location = new System.Drawing.Point(721, 111);
            this.Line6Label.Name = "Line6Label";
            this.Line6Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line6Label.Size = new System.Drawing.Size(21, 2);
            this.Line6Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line6Label.TabIndex = 28;
            this.Line6Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ControlValueDownLabel
            // 
            this.ControlValueDownLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.ControlValueDownLabel.Location = new System.Drawing.Point(747, 136);
            this.ControlValueDownLabel.Name = "ControlValueDownLabel";
            this.ControlValueDownLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.ControlValueDownLabel.Size = new System.Drawing.Size(204, 18);
            this.ControlValueDownLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.ControlValueDownLabel.TabIndex = 24;
            this.ControlValueDownLabel.Tag = "QLMNDN?Online?Label";
            this.ControlValueDownLabel.Text = "Stellwert zu";
            this.ControlValueDownLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Line7Label
            // 
            this.Line7Label.BackColor = System.Drawing.Color.Black;
            this.Line7Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line7Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line7Label.Location = new System.Drawing.Point(740, 111);
            this.Line7Label.Name = "Line7Label";
            this.Line7Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line7Label.Size = new System.Drawing.Size(2, 56);
            this.Line7Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line7Label.TabIndex = 28;
            this.Line7Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line8Label
            // 
            this.Line8Label.BackColor = System.Drawing.Color.Black;
            this.Line8Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line8Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line8Label.Location = new System.Drawing.Point(740, 166);
            this.Line8Label.Name = "Line8Label";
            this.Line8Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line8Label.Size = new System.Drawing.Size(156, 2);
            this.Line8Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line8Label.TabIndex = 28;
            this.Line8Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ControlValueDownButton
            // 
            this.ControlValueDownButton.ButtonLayout = Siemens.Automation.UI.Controls.IconicButtonLayout.OnlyIcon;
            this.ControlValueDownButton.EnableAutoPreselect = true;
            this.ControlValueDownButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueDownButton.IconDisabled")));
            this.ControlValueDownButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueDownButton.IconDown")));
            this.ControlValueDownButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueDownButton.IconNormal")));
            this.ControlValueDownButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("ControlValueDownButton.IconOver")));
            this.ControlValueDownButton.Location = new System.Drawing.Point(920, 158);
            this.ControlValueDownButton.Name = "ControlValueDownButton";
            this.ControlValueDownButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.IconInCenter;
            this.ControlValueDownButton.Size = new System.Drawing.Size(18, 18);
            this.ControlValueDownButton.TabIndex = 25;
            this.ControlValueDownButton.Tag = "LMNDN?Online";
            this.ControlValueDownButton.UseVisualStyleBackColor = true;
            // 
            // ControlValueDownLED
            // 
            this.ControlValueDownLED.AccessibleName = "ControlValueDownLED";
            this.ControlValueDownLED.Enabled = false;
            this.ControlValueDownLED.iState = ((short)(0));
            this.ControlValueDownLED.Location = new System.Drawing.Point(896, 158);
            this.ControlValueDownLED.MaximumSize = new System.Drawing.Size(18, 18);
            this.ControlValueDownLED.MinimumSize = new System.Drawing.Size(18, 18);
            this.ControlValueDownLED.Name = "ControlValueDownLED";
            this.ControlValueDownLED.ScrollBarCustomizer = null;
            this.ControlValueDownLED.Size = new System.Drawing.Size(18, 18);
            this.ControlValueDownLED.TabIndex = 26;
            this.ControlValueDownLED.TabStop = false;
            this.ControlValueDownLED.Tag = "QLMNDN?Online";
            this.ControlValueDownLED.ToolTipRequired = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.label2.Location = new System.Drawing.Point(627, 111);
            this.label2.Name = "label2";
            this.label2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.label2.Size = new System.Drawing.Size(52, 2);
            this.label2.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.label2.TabIndex = 28;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line11Label
            // 
            this.Line11Label.BackColor = System.Drawing.Color.Black;
            this.Line11Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line11Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line11Label.Location = new System.Drawing.Point(627, 113);
            this.Line11Label.Name = "Line11Label";
            this.Line11Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line11Label.Size = new System.Drawing.Size(2, 120);
            this.Line11Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line11Label.TabIndex = 28;
            this.Line11Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpperStopLED
            // 
            this.UpperStopLED.AccessibleName = "UpperStopLED";
            this.UpperStopLED.Enabled = false;
            this.UpperStopLED.iState = ((short)(0));
            this.UpperStopLED.Location = new System.Drawing.Point(590, 178);
            this.UpperStopLED.MaximumSize = new System.Drawing.Size(18, 18);
            this.UpperStopLED.MinimumSize = new System.Drawing.Size(18, 18);
            this.UpperStopLED.Name = "UpperStopLED";
            this.UpperStopLED.ScrollBarCustomizer = null;
            this.UpperStopLED.Size = new System.Drawing.Size(18, 18);
            this.UpperStopLED.TabIndex = 17;
            this.UpperStopLED.TabStop = false;
            this.UpperStopLED.Tag = "LMNR_HS?Online";
            this.UpperStopLED.ToolTipRequired = true;
            // 
            // UpperStopLabel
            // 
            this.UpperStopLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.UpperStopLabel.Location = new System.Drawing.Point(404, 156);
            this.UpperStopLabel.Name = "UpperStopLabel";
            this.UpperStopLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.UpperStopLabel.Size = new System.Drawing.Size(204, 18);
            this.UpperStopLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.UpperStopLabel.TabIndex = 16;
            this.UpperStopLabel.Tag = "LMNR_HS?Online?Label";
            this.UpperStopLabel.Text = "Oberer Anschlag";
            this.UpperStopLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Line9Label
            // 
            this.Line9Label.BackColor = System.Drawing.Color.Black;
            this.Line9Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line9Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line9Label.Location = new System.Drawing.Point(608, 186);
            this.Line9Label.Name = "Line9Label";
            this.Line9Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line9Label.Size = new System.Drawing.Size(21, 2);
            this.Line9Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line9Label.TabIndex = 28;
            this.Line9Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Line12Label
            // 
            this.Line12Label.BackColor = System.Drawing.Color.Black;
            this.Line12Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Line12Label.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.Line12Label.Location = new System.Drawing.Point(607, 231);
            this.Line12Label.Name = "Line12Label";
            this.Line12Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.Line12Label.Size = new System.Drawing.Size(21, 2);
            this.Line12Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.Line12Label.TabIndex = 28;
            this.Line12Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LowerStopLED
            // 
            this.LowerStopLED.AccessibleName = "LowerStopLED";
            this.LowerStopLED.Enabled = false;
            this.LowerStopLED.iState = ((short)(0));
            this.LowerStopLED.Location = new System.Drawing.Point(590, 223);
            this.LowerStopLED.MaximumSize = new System.Drawing.Size(18, 18);
            this.LowerStopLED.MinimumSize = new System.Drawing.Size(18, 18);
            this.LowerStopLED.Name = "LowerStopLED";
            this.LowerStopLED.ScrollBarCustomizer = null;
            this.LowerStopLED.Size = new System.Drawing.Size(18, 18);
            this.LowerStopLED.TabIndex = 19;
            this.LowerStopLED.TabStop = false;
            this.LowerStopLED.Tag = "LMNR_LS?Online";
            this.LowerStopLED.ToolTipRequired = true;
            // 
            // LowerStopLabel
            // 
            this.LowerStopLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.LowerStopLabel.Location = new System.Drawing.Point(404, 201);
            this.LowerStopLabel.Name = "LowerStopLabel";
            this.LowerStopLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alternative;
            this.LowerStopLabel.Size = new System.Drawing.Size(204, 18);
            this.LowerStopLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.LowerStopLabel.TabIndex = 18;
            this.LowerStopLabel.Tag = "LMNR_LS?Online?Label";
            this.LowerStopLabel.Text = "Unterer Anschlag";
            this.LowerStopLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // QuantifierLabel
            // 
            this.QuantifierLabel.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.QuantifierLabel.Location = new System.Drawing.Point(0, 126);
            this.QuantifierLabel.Name = "QuantifierLabel";
            this.QuantifierLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.QuantifierLabel.Size = new System.Drawing.Size(186, 18);
            this.QuantifierLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Plain;
            this.QuantifierLabel.TabIndex = 6;
            this.QuantifierLabel.Tag = "textBoxQuantifier?Label";
            this.QuantifierLabel.Text = "Ponderazione del componente P";
            this.QuantifierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // QuantifierTextBox
            // 
            this.QuantifierTextBox.Location = new System.Drawing.Point(192, 126);
            this.QuantifierTextBox.Name = "QuantifierTextBox";
            this.QuantifierTextBox.ShouldValidateValue = true;
            this.QuantifierTextBox.Size = new System.Drawing.Size(66, 18);
            this.QuantifierTextBox.TabIndex = 7;
            this.QuantifierTextBox.Tag = "textBoxQuantifier";
            this.QuantifierTextBox.Text = "24.691";
            this.QuantifierTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CompositionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.graphicsContainer1);
            this.Controls.Add(this.InputTextBox);
            this.Controls.Add(this.QuantifierTextBox);
            this.Controls.Add(this.QuantifierLabel);
            this.Controls.Add(this.Line12Label);
            this.Controls.Add(this.LowerStopLED);
            this.Controls.Add(this.LowerStopLabel);
            this.Controls.Add(this.Line9Label);
            this.Controls.Add(this.UpperStopLED);
            this.Controls.Add(this.UpperStopLabel);
            this.Controls.Add(this.Line11Label);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ControlValueDownButton);
            this.Controls.Add(this.ControlValueDownLED);
            this.Controls.Add(this.Line8Label);
            this.Controls.Add(this.Line7Label);
            this.Controls.Add(this.ControlValueDownLabel);
            this.Controls.Add(this.Line6Label);
            this.Controls.Add(this.ControlValueUpButton);
            this.Controls.Add(this.ControlValueUpLED);
            this.Controls.Add(this.SetpointTextBox);
            this.Controls.Add(this.CurrentValuesHeaderLabel);
            this.Controls.Add(this.Line2Label);
            this.Controls.Add(this.Line4Label);
            this.Controls.Add(this.Line3Label);
            this.Controls.Add(this.Line5Label);
            this.Controls.Add(this.Line1Label);
            this.Controls.Add(this.ManualOutputCheckBox);
            this.Controls.Add(this.ControlValueUpLabel);
            this.Controls.Add(this.SendCurrentValuesToCPUButton);
            this.Controls.Add(this.InputLabel);
            this.Controls.Add(this.ManualSetpointCheckBox);
            this.Controls.Add(this.SetpointLabel);
            this.Controls.Add(this.OptimizationHeaderLabel);
            this.Controls.Add(this.IRateTextBox);
            this.Controls.Add(this.PRateLabel);
            this.Controls.Add(this.PRateTextBox);
            this.Controls.Add(this.SendOptimizationValuesToCPUButton);
            this.Controls.Add(this.SendOptimizationValuesToCPULabel);
            this.Controls.Add(this.IRateLabel);
            this.Name = "CompositionControl";
            this.Size = new System.Drawing.Size(957, 248);
            ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetpointTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantifierTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Declarations

        private IContainer components;

        private Siemens.Automation.UI.Controls.Label OptimizationHeaderLabel;
        /// <summary>
        /// Each value text box sets ShouldValidateValue, and its designer text (for example "3.08")
        /// is only a starting value.
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox IRateTextBox;
        private Siemens.Automation.UI.Controls.Label PRateLabel;
        private Siemens.Automation.UI.Controls.TextBox PRateTextBox;
        private Siemens.Automation.UI.Controls.Button SendOptimizationValuesToCPUButton;
        private Siemens.Automation.UI.Controls.Label SendOptimizationValuesToCPULabel;
        private Siemens.Automation.UI.Controls.Label IRateLabel;
        private Siemens.Automation.UI.Controls.TextBox SetpointTextBox;
        private Siemens.Automation.UI.Controls.Label CurrentValuesHeaderLabel;
        /// <summary>
        /// Line labels are 2-pixel black bars, either 2 pixels wide or 2 pixels tall, that draw the
        /// connecting lines of the current-values diagram.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label Line2Label;
        private Siemens.Automation.UI.Controls.Label Line4Label;
        private Siemens.Automation.UI.Controls.Label Line3Label;
        private Siemens.Automation.UI.Controls.Label Line5Label;
        private Siemens.Automation.UI.Controls.Label Line1Label;
        private Siemens.Automation.UI.Controls.CheckBox ManualOutputCheckBox; //LMNS_ON
        private Siemens.Automation.UI.Controls.Label ControlValueUpLabel;
        private Siemens.Automation.UI.Controls.Button SendCurrentValuesToCPUButton;
        /// <summary>
        /// The image shown at (678, 78) is stretched to 42x42 without keeping its proportions, and
        /// the lines run into it from both sides.
        /// </summary>
        private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainer1;
        private Siemens.Automation.UI.Controls.TextBox InputTextBox;
        private Siemens.Automation.UI.Controls.Label InputLabel;
        private Siemens.Automation.UI.Controls.CheckBox ManualSetpointCheckBox; //SP_ON
        private Siemens.Automation.UI.Controls.Label SetpointLabel;
        private Siemens.Automation.UI.Controls.Label LBP;
        /// <summary>
        /// The LEDs start disabled with iState 0, are pinned to 18x18 by equal minimum and maximum
        /// sizes, and are skipped by the Tab key.
        /// </summary>
        private Siemens.Automation.UI.Controls.LED ControlValueUpLED;
        private Siemens.Automation.UI.Controls.IconicButton ControlValueUpButton;
        private Siemens.Automation.UI.Controls.Label Line6Label;
        private Siemens.Automation.UI.Controls.Label ControlValueDownLabel;
        private Siemens.Automation.UI.Controls.Label Line7Label;
        private Siemens.Automation.UI.Controls.Label Line8Label;
        private Siemens.Automation.UI.Controls.IconicButton ControlValueDownButton;
        private Siemens.Automation.UI.Controls.LED ControlValueDownLED;
        private Siemens.Automation.UI.Controls.Label label2;
        private Siemens.Automation.UI.Controls.Label Line11Label;
        private Siemens.Automation.UI.Controls.LED UpperStopLED;
        private Siemens.Automation.UI.Controls.Label UpperStopLabel;
        private Siemens.Automation.UI.Controls.Label Line9Label;
        private Siemens.Automation.UI.Controls.Label Line12Label;
        private Siemens.Automation.UI.Controls.LED LowerStopLED;
        private Siemens.Automation.UI.Controls.Label LowerStopLabel;
        private Siemens.Automation.UI.Controls.Label QuantifierLabel;
        private Siemens.Automation.UI.Controls.TextBox QuantifierTextBox;

        #endregion
    }
}
