using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Commissioning
{
    public class CompositeControl : UserControl
    {
        #region Designer generated code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Siemens.Automation.UI.Controls.Label OptimizationHeaderLabel;
        private Siemens.Automation.UI.Controls.TextBox IRateTextBox;
        private Siemens.Automation.UI.Controls.Label PRateLabel;
        private Siemens.Automation.UI.Controls.TextBox PRateTextBox;
        private Siemens.Automation.UI.Controls.TextBox WeightingFactorTextBox;
        private Siemens.Automation.UI.Controls.Button SendOptimizationValuesToCPUButton;
        private Siemens.Automation.UI.Controls.Label WeightingFactorLabel;
        private Siemens.Automation.UI.Controls.Label SendOptimizationValuesToCPULabel;
        private Siemens.Automation.UI.Controls.TextBox DRateTextBox;
        private Siemens.Automation.UI.Controls.Label IRateLabel;
        private Siemens.Automation.UI.Controls.Label DRateLabel;
        private Siemens.Automation.UI.Controls.TextBox SetPointTextBox;
        private Siemens.Automation.UI.Controls.Label CurrentValuesHeaderLabel;
        /// <summary>
        /// label2 to label5 and LBLineSet have no text and a black background, and are 2 pixels
        /// thick or wide, so they draw as connecting lines in the current-values diagram. label3
        /// and label5 start at the same point, (618, 102).
        /// </summary>
        private Siemens.Automation.UI.Controls.Label label4;
        private Siemens.Automation.UI.Controls.Label label3;
        private Siemens.Automation.UI.Controls.Label label2;
        private Siemens.Automation.UI.Controls.Label label5;
        private Siemens.Automation.UI.Controls.Label LBLineSet;
        /// <summary>
        /// LMNTextBox and MANTextBox have the same location, size and tab index, so they overlap on
        /// screen.
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox LMNTextBox;
        private Siemens.Automation.UI.Controls.CheckBox ManualOutputCheckBox;
        /// <summary>
        /// OutputLabel overlaps LMNOutputLabel at (714, 54) with the same size and text.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label OutputLabel;
        private Siemens.Automation.UI.Controls.Button SendCurrentValuesToCPUButton;
        private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainer1;
        private Siemens.Automation.UI.Controls.TextBox InputTextBox;
        private Siemens.Automation.UI.Controls.Label InputLabel;
        private Siemens.Automation.UI.Controls.CheckBox ManualSetpointCheckBox;
        private Siemens.Automation.UI.Controls.Label SetpointLabel;
        private Siemens.Automation.UI.Controls.TextBox MANTextBox;
        private Siemens.Automation.UI.Controls.ComboBox TuningModeComboBox;
        private Siemens.Automation.UI.Controls.Label TuningModeLabel;
        private Siemens.Automation.UI.Controls.Button StopTuningButton;
        private Siemens.Automation.UI.Controls.Button StartTuningButton;
        private Siemens.Automation.UI.Controls.Label StopTuningLabel;
        private Siemens.Automation.UI.Controls.Label StartTuningLabel;
        private Siemens.Automation.UI.Controls.Label StatusLabel;
        private Siemens.Automation.UI.Controls.TextBox StatusTextBox;
        private Siemens.Automation.UI.Controls.Label ManipulatedVariableLabel;
        private Siemens.Automation.UI.Controls.TextBox ManipulatedVariableTextBox;
        private Siemens.Automation.UI.Controls.Label OptimizationSetpointLabel;
        private Siemens.Automation.UI.Controls.TextBox OptimizationSetpointTextBox;
        private Siemens.Automation.UI.Controls.TextBox DerivativeDelayTextBox;
        private Siemens.Automation.UI.Controls.Label DerivativeDelayLabel;
        private Siemens.Automation.UI.Controls.Label LMNOutputLabel;
        /// <summary>
        /// This label sits at the same place as OptimizationSetpointLabel, which also has TabIndex
        /// 6.
        /// </summary>
        private Siemens.Automation.UI.Controls.Label OptimizationReadOnlySetpointLabel;

        #endregion

        public CompositeControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the header label fields are null until
            // then. It also replaces the English header text that the designer assigned.
            this.Localize();
        }

        /// <summary>
        /// Only the two header labels get multi-language text, looked up by key in the
        /// TContCPChartControlResources type. Every other label keeps the literal Text set in
        /// InitializeComponent.
        /// </summary>
        void Localize()
        {
            OptimizationHeaderLabel.MultiLanguageText =
                new Siemens.Automation.Basics.MultiLanguageString("OptimizationHeaderLabelDisplayName",
                typeof(Resources.TContCPChartControlResources));

            CurrentValuesHeaderLabel.MultiLanguageText =
                new Siemens.Automation.Basics.MultiLanguageString("CurrentValuesHeaderLabelDisplayName",
                typeof(Resources.TContCPChartControlResources));
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where no component container was ever created.
            // Managed cleanup runs only when disposing is true, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call is still reached when components is null. In WinForms it disposes the
            // child controls added to Controls.
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeControl));
            this.OptimizationHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            this.IRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.PRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.PRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.WeightingFactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.SendOptimizationValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            this.WeightingFactorLabel = new Siemens.Automation.UI.Controls.Label();
            this.SendOptimizationValuesToCPULabel = new Siemens.Automation.UI.Controls.Label();
            this.DRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.IRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.DRateLabel = new Siemens.Automation.UI.Controls.Label();
            this.SetPointTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.CurrentValuesHeaderLabel = new Siemens.Automation.UI.Controls.Label();
            this.label4 = new Siemens.Automation.UI.Controls.Label();
            this.label3 = new Siemens.Automation.UI.Controls.Label();
            this.label2 = new Siemens.Automation.UI.Controls.Label();
            this.label5 = new Siemens.Automation.UI.Controls.Label();
            this.LBLineSet = new Siemens.Automation.UI.Controls.Label();
            this.LMNTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ManualOutputCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.OutputLabel = new Siemens.Automation.UI.Controls.Label();
            this.SendCurrentValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
            this.graphicsContainer1 = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.InputTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.InputLabel = new Siemens.Automation.UI.Controls.Label();
            this.ManualSetpointCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetpointLabel = new Siemens.Automation.UI.Controls.Label();
            this.MANTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.TuningModeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
            this.TuningModeLabel = new Siemens.Automation.UI.Controls.Label();
            this.StopTuningButton = new Siemens.Automation.UI.Controls.Button();
            this.StartTuningButton = new Siemens.Automation.UI.Controls.Button();
            this.StopTuningLabel = new Siemens.Automation.UI.Controls.Label();
            this.StartTuningLabel = new Siemens.Automation.UI.Controls.Label();
            this.StatusLabel = new Siemens.Automation.UI.Controls.Label();
            this.StatusTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.ManipulatedVariableLabel = new Siemens.Automation.UI.Controls.Label();
            this.ManipulatedVariableTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.OptimizationSetpointLabel = new Siemens.Automation.UI.Controls.Label();
            this.OptimizationSetpointTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.DerivativeDelayTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.DerivativeDelayLabel = new Siemens.Automation.UI.Controls.Label();
            this.LMNOutputLabel = new Siemens.Automation.UI.Controls.Label();
            this.OptimizationReadOnlySetpointLabel = new Siemens.Automation.UI.Controls.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightingFactorTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DRateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetPointTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LMNTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MANTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManipulatedVariableTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptimizationSetpointTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DerivativeDelayTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // OptimizationHeaderLabel
            // 
            this.OptimizationHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.OptimizationHeaderLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.OptimizationHeaderLabel.Location = new System.Drawing.Point(16, 8);
            this.OptimizationHeaderLabel.Name = "OptimizationHeaderLabel";
            this.OptimizationHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.OptimizationHeaderLabel.Size = new System.Drawing.Size(100, 18);
            this.OptimizationHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.OptimizationHeaderLabel.TabIndex = 1;
            this.OptimizationHeaderLabel.Text = "Optimization";
            // 
            // IRateTextBox
            // 
            this.IRateTextBox.Location = new System.Drawing.Point(198, 198);
            this.IRateTextBox.Name = "IRateTextBox";
            this.IRateTextBox.ShouldValidateValue = true;
            this.IRateTextBox.Size = new System.Drawing.Size(96, 18);
            this.IRateTextBox.TabIndex = 17;
            this.IRateTextBox.Tag = "textBoxTi";
            this.IRateTextBox.Text = "24.691";
            this.IRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PRateLabel
            // 
            this.PRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.PRateLabel.Location = new System.Drawing.Point(6, 174);
            this.PRateLabel.Name = "PRateLabel";
            this.PRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.PRateLabel.Size = new System.Drawing.Size(186, 18);
            this.PRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.PRateLabel.TabIndex = 14;
            this.PRateLabel.Tag = "textBoxGain?Label";
            this.PRateLabel.Text = "P";
            this.PRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PRateTextBox
            // 
            this.PRateTextBox.Location = new System.Drawing.Point(198, 174);
            this.PRateTextBox.Name = "PRateTextBox";
            this.PRateTextBox.ShouldValidateValue = true;
            this.PRateTextBox.Size = new System.Drawing.Size(96, 18);
            this.PRateTextBox.TabIndex = 15;
            this.PRateTextBox.Tag = "textBoxGain";
            this.PRateTextBox.Text = "3.08";
            this.PRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // WeightingFactorTextBox
            // 
            this.WeightingFactorTextBox.Location = new System.Drawing.Point(198, 270);
            this.WeightingFactorTextBox.Name = "WeightingFactorTextBox";
            this.WeightingFactorTextBox.ShouldValidateValue = true;
            this.WeightingFactorTextBox.Size = new System.Drawing.Size(96, 18);
            this.WeightingFactorTextBox.TabIndex = 23;
            this.WeightingFactorTextBox.Tag = "textBoxPfacSp";
            this.WeightingFactorTextBox.Text = "6.493";
            this.WeightingFactorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SendOptimizationValuesToCPUButton
            // 
            this.SendOptimizationValuesToCPUButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDisabled")));
            this.SendOptimizationValuesToCPUButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDown")));
            this.SendOptimizationValuesToCPUButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconNormal")));
            this.SendOptimizationValuesToCPUButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconOver")));
            this.SendOptimizationValuesToCPUButton.Location = new System.Drawing.Point(198, 294);
            this.SendOptimizationValuesToCPUButton.Name = "SendOptimizationValuesToCPUButton";
            this.SendOptimizationValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Disabled;
            this.SendOptimizationValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            this.SendOptimizationValuesToCPUButton.TabIndex = 24;
            this.SendOptimizationValuesToCPUButton.Tag = "SendOptimizationValuesToCPUButton";
            this.SendOptimizationValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // WeightingFactorLabel
            // 
            this.WeightingFactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.WeightingFactorLabel.Location = new System.Drawing.Point(6, 270);
            this.WeightingFactorLabel.Name = "WeightingFactorLabel";
            this.WeightingFactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.WeightingFactorLabel.Size = new System.Drawing.Size(186, 18);
            this.WeightingFactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.WeightingFactorLabel.TabIndex = 22;
            this.WeightingFactorLabel.Tag = "textBoxPfacSp?Label";
            this.WeightingFactorLabel.Text = "Ponderazione del componente P";
            this.WeightingFactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SendOptimizationValuesToCPULabel
            // 
            this.SendOptimizationValuesToCPULabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.SendOptimizationValuesToCPULabel.Location = new System.Drawing.Point(222, 294);
            this.SendOptimizationValuesToCPULabel.Name = "SendOptimizationValuesToCPULabel";
            this.SendOptimizationValuesToCPULabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.SendOptimizationValuesToCPULabel.Size = new System.Drawing.Size(186, 18);
            this.SendOptimizationValuesToCPULabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.SendOptimizationValuesToCPULabel.TabIndex = 25;
            this.SendOptimizationValuesToCPULabel.Tag = "SendOptimizationValuesToCPUButton?PlainLabel";
            this.SendOptimizationValuesToCPULabel.Text = "Load PID parameter to project";
            this.SendOptimizationValuesToCPULabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DRateTextBox
            // 
            this.DRateTextBox.Location = new System.Drawing.Point(198, 222);
            this.DRateTextBox.Name = "DRateTextBox";
            this.DRateTextBox.ShouldValidateValue = true;
            this.DRateTextBox.Size = new System.Drawing.Size(96, 18);
            this.DRateTextBox.TabIndex = 19;
            this.DRateTextBox.Tag = "textBoxTd";
            this.DRateTextBox.Text = "6.493";
            this.DRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // IRateLabel
            // 
            this.IRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.IRateLabel.Location = new System.Drawing.Point(6, 198);
            this.IRateLabel.Name = "IRateLabel";
            this.IRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.IRateLabel.Size = new System.Drawing.Size(186, 18);
            this.IRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.IRateLabel.TabIndex = 16;
            this.IRateLabel.Tag = "textBoxTi?Label";
            this.IRateLabel.Text = "I";
            this.IRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DRateLabel
            // 
            this.DRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.DRateLabel.Location = new System.Drawing.Point(6, 222);
            this.DRateLabel.Name = "DRateLabel";
            this.DRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.DRateLabel.Size = new System.Drawing.Size(186, 18);
            this.DRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.DRateLabel.TabIndex = 18;
            this.DRateLabel.Tag = "textBoxTd?Label";
            this.DRateLabel.Text = "D";
            this.DRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetPointTextBox
            // 
            this.SetPointTextBox.Location = new System.Drawing.Point(486, 78);
            this.SetPointTextBox.Name = "SetPointTextBox";
            this.SetPointTextBox.ShouldValidateValue = true;
            this.SetPointTextBox.Size = new System.Drawing.Size(66, 18);
            this.SetPointTextBox.TabIndex = 29;
            this.SetPointTextBox.Tag = "textBoxSpInt";
            this.SetPointTextBox.Text = "75";
            this.SetPointTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CurrentValuesHeaderLabel
            // 
            this.CurrentValuesHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CurrentValuesHeaderLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.CurrentValuesHeaderLabel.Location = new System.Drawing.Point(484, 8);
            this.CurrentValuesHeaderLabel.Name = "CurrentValuesHeaderLabel";
            this.CurrentValuesHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.CurrentValuesHeaderLabel.Size = new System.Drawing.Size(200, 18);
            this.CurrentValuesHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.CurrentValuesHeaderLabel.TabIndex = 26;
            this.CurrentValuesHeaderLabel.Text = "Current Values";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.label4.Location = new System.Drawing.Point(732, 86);
            this.label4.Name = "label4";
            this.label4.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.label4.Size = new System.Drawing.Size(120, 2);
            this.label4.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.label4.TabIndex = 36;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.label3.Location = new System.Drawing.Point(618, 102);
            this.label3.Name = "label3";
            this.label3.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.label3.Size = new System.Drawing.Size(2, 36);
            this.label3.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.label3.TabIndex = 36;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.label2.Location = new System.Drawing.Point(552, 136);
            this.label2.Name = "label2";
            this.label2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.label2.Size = new System.Drawing.Size(66, 2);
            this.label2.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.label2.TabIndex = 36;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Black;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.label5.Location = new System.Drawing.Point(618, 102);
            this.label5.Name = "label5";
            this.label5.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.label5.Size = new System.Drawing.Size(72, 2);
            this.label5.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.label5.TabIndex = 36;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LBLineSet
            // 
            this.LBLineSet.BackColor = System.Drawing.Color.Black;
            this.LBLineSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LBLineSet.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.LBLineSet.Location = new System.Drawing.Point(552, 86);
            this.LBLineSet.Name = "LBLineSet";
            this.LBLineSet.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.LBLineSet.Size = new System.Drawing.Size(138, 2);
            this.LBLineSet.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.LBLineSet.TabIndex = 36;
            this.LBLineSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LMNTextBox
            // 
            this.LMNTextBox.Location = new System.Drawing.Point(852, 78);
            this.LMNTextBox.Name = "LMNTextBox";
            this.LMNTextBox.ShouldValidateValue = true;
            this.LMNTextBox.Size = new System.Drawing.Size(66, 18);
            this.LMNTextBox.TabIndex = 34;
            this.LMNTextBox.Tag = "textBoxLmn";
            this.LMNTextBox.Text = "0";
            this.LMNTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ManualOutputCheckBox
            // 
            this.ManualOutputCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 201, 21);
            this.ManualOutputCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ManualOutputCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.ManualOutputCheckBox.Location = new System.Drawing.Point(720, 30);
            this.ManualOutputCheckBox.Name = "ManualOutputCheckBox";
            this.ManualOutputCheckBox.ReadOnly = false;
            this.ManualOutputCheckBox.Size = new System.Drawing.Size(198, 21);
            this.ManualOutputCheckBox.TabIndex = 32;
            this.ManualOutputCheckBox.Tag = "MAN_ON?Configuration";
            this.ManualOutputCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ManualOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // OutputLabel
            // 
            this.OutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.OutputLabel.Location = new System.Drawing.Point(714, 54);
            this.OutputLabel.Name = "OutputLabel";
            this.OutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.OutputLabel.Size = new System.Drawing.Size(204, 18);
            this.OutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.OutputLabel.TabIndex = 54;
            this.OutputLabel.Tag = "textBoxMan?Label";
            this.OutputLabel.Text = "Output [%]";
            this.OutputLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SendCurrentValuesToCPUButton
            // 
            this.SendCurrentValuesToCPUButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconDisabled")));
            this.SendCurrentValuesToCPUButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconDown")));
            this.SendCurrentValuesToCPUButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconNormal")));
            this.SendCurrentValuesToCPUButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("SendCurrentValuesToCPUButton.IconOver")));
            this.SendCurrentValuesToCPUButton.Location = new System.Drawing.Point(702, 126);
            this.SendCurrentValuesToCPUButton.Name = "SendCurrentValuesToCPUButton";
            this.SendCurrentValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Disabled;
            this.SendCurrentValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
            this.SendCurrentValuesToCPUButton.TabIndex = 35;
            this.SendCurrentValuesToCPUButton.Tag = "SendCurrentValuesToCPUButton";
            this.SendCurrentValuesToCPUButton.UseVisualStyleBackColor = true;
            // 
            // graphicsContainer1
            // 
            this.graphicsContainer1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DisabledImage")));
            this.graphicsContainer1.DownImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DownImage")));
            this.graphicsContainer1.Image = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.Image")));
            this.graphicsContainer1.Location = new System.Drawing.Point(689, 78);
            this.graphicsContainer1.Name = "graphicsContainer1";
            this.graphicsContainer1.NormalImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.NormalImage")));
            this.graphicsContainer1.OverImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.OverImage")));
            this.graphicsContainer1.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Stretch;
            this.graphicsContainer1.Size = new System.Drawing.Size(42, 42);
            this.graphicsContainer1.TabIndex = 51;
            this.graphicsContainer1.UseVisualStyleBackColor = true;
            // 
            // InputTextBox
            // 
            this.InputTextBox.Location = new System.Drawing.Point(486, 126);
            this.InputTextBox.Name = "InputTextBox";
            this.InputTextBox.ShouldValidateValue = true;
            this.InputTextBox.Size = new System.Drawing.Size(66, 18);
            this.InputTextBox.TabIndex = 31;
            this.InputTextBox.Tag = "textBoxPv";
            this.InputTextBox.Text = "75";
            this.InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // InputLabel
            // 
            this.InputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.InputLabel.Location = new System.Drawing.Point(486, 102);
            this.InputLabel.Name = "InputLabel";
            this.InputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.InputLabel.Size = new System.Drawing.Size(126, 21);
            this.InputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.InputLabel.TabIndex = 30;
            this.InputLabel.Tag = "textBoxPv?Label";
            this.InputLabel.Text = "Input [%]";
            // 
            // ManualSetpointCheckBox
            // 
            this.ManualSetpointCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
            this.ManualSetpointCheckBox.AutoSize = true;
            this.ManualSetpointCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.ManualSetpointCheckBox.Location = new System.Drawing.Point(486, 30);
            this.ManualSetpointCheckBox.Name = "ManualSetpointCheckBox";
            this.ManualSetpointCheckBox.ReadOnly = false;
            this.ManualSetpointCheckBox.Size = new System.Drawing.Size(15, 15);
            this.ManualSetpointCheckBox.TabIndex = 27;
            this.ManualSetpointCheckBox.Tag = "SP_ON";
            this.ManualSetpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // SetpointLabel
            // 
            this.SetpointLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.SetpointLabel.Location = new System.Drawing.Point(486, 54);
            this.SetpointLabel.Name = "SetpointLabel";
            this.SetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.SetpointLabel.Size = new System.Drawing.Size(138, 18);
            this.SetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.SetpointLabel.TabIndex = 28;
            this.SetpointLabel.Tag = "textBoxSpInt?Label";
            this.SetpointLabel.Text = "Setpoint [%]";
            // 
            // MANTextBox
            // 
            this.MANTextBox.Location = new System.Drawing.Point(852, 78);
            this.MANTextBox.Name = "MANTextBox";
            this.MANTextBox.ShouldValidateValue = true;
            this.MANTextBox.Size = new System.Drawing.Size(66, 18);
            this.MANTextBox.TabIndex = 34;
            this.MANTextBox.Tag = "textBoxMan";
            this.MANTextBox.Text = "0";
            this.MANTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TuningModeComboBox
            // 
            this.TuningModeComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.MaxiumWidth;
            this.TuningModeComboBox.DisplayContextMenu = true;
            this.TuningModeComboBox.FormattingEnabled = true;
            this.TuningModeComboBox.ImageList = null;
            this.TuningModeComboBox.ItemHeight = 12;
            this.TuningModeComboBox.Location = new System.Drawing.Point(198, 30);
            this.TuningModeComboBox.MaxDropDownItems = 12;
            this.TuningModeComboBox.MouseHover = false;
            this.TuningModeComboBox.MultiLanguageText = null;
            this.TuningModeComboBox.Name = "TuningModeComboBox";
            this.TuningModeComboBox.PromptText = null;
            this.TuningModeComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("TuningModeComboBox.SeparatorsList")));
            this.TuningModeComboBox.ShowPromptText = false;
            this.TuningModeComboBox.ShowUnitText = false;
            this.TuningModeComboBox.Size = new System.Drawing.Size(246, 18);
            this.TuningModeComboBox.TabIndex = 3;
            this.TuningModeComboBox.Tag = "TUN_ON_VOLATILE";
            this.TuningModeComboBox.UnitText = null;
            // 
            // TuningModeLabel
            // 
            this.TuningModeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.TuningModeLabel.Location = new System.Drawing.Point(6, 30);
            this.TuningModeLabel.Name = "TuningModeLabel";
            this.TuningModeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.TuningModeLabel.Size = new System.Drawing.Size(186, 18);
            this.TuningModeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.TuningModeLabel.TabIndex = 2;
            this.TuningModeLabel.Tag = "TUN_ON_VOLATILE?Label";
            this.TuningModeLabel.Text = "Tuning Mode";
            this.TuningModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StopTuningButton
            // 
            this.StopTuningButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("StopTuningButton.IconDisabled")));
            this.StopTuningButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("StopTuningButton.IconDown")));
            this.StopTuningButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("StopTuningButton.IconNormal")));
            this.StopTuningButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("StopTuningButton.IconOver")));
            this.StopTuningButton.Location = new System.Drawing.Point(198, 126);
            this.StopTuningButton.Name = "StopTuningButton";
            this.StopTuningButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Disabled;
            this.StopTuningButton.Size = new System.Drawing.Size(18, 18);
            this.StopTuningButton.TabIndex = 10;
            this.StopTuningButton.Tag = "StopTuning";
            this.StopTuningButton.Text = "StopTuningButton";
            this.StopTuningButton.UseVisualStyleBackColor = false;
            // 
            // StartTuningButton
            // 
            this.StartTuningButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("StartTuningButton.IconDisabled")));
            this.StartTuningButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("StartTuningButton.IconDown")));
            this.StartTuningButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("StartTuningButton.IconNormal")));
            this.StartTuningButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("StartTuningButton.IconOver")));
            this.StartTuningButton.Location = new System.Drawing.Point(198, 102);
            this.StartTuningButton.Name = "StartTuningButton";
            this.StartTuningButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Disabled;
            this.StartTuningButton.Size = new System.Drawing.Size(18, 18);
            this.StartTuningButton.SwitchMode = true;
            this.StartTuningButton.TabIndex = 8;
            this.StartTuningButton.Tag = "StartTuning";
            this.StartTuningButton.Text = "StartTuningButton";
            this.StartTuningButton.UseVisualStyleBackColor = false;
            // 
            // StopTuningLabel
            // 
            this.StopTuningLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.StopTuningLabel.Location = new System.Drawing.Point(222, 126);
            this.StopTuningLabel.Name = "StopTuningLabel";
            this.StopTuningLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.StopTuningLabel.Size = new System.Drawing.Size(222, 18);
            this.StopTuningLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StopTuningLabel.TabIndex = 11;
            this.StopTuningLabel.Tag = "StopTuning?PlainLabel";
            this.StopTuningLabel.Text = "Messung aus";
            this.StopTuningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartTuningLabel
            // 
            this.StartTuningLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.StartTuningLabel.Location = new System.Drawing.Point(222, 102);
            this.StartTuningLabel.Name = "StartTuningLabel";
            this.StartTuningLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.StartTuningLabel.Size = new System.Drawing.Size(222, 18);
            this.StartTuningLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StartTuningLabel.TabIndex = 9;
            this.StartTuningLabel.Tag = "StartTuning?PlainLabel";
            this.StartTuningLabel.Text = "Messung ein";
            this.StartTuningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabel
            // 
            this.StatusLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.StatusLabel.Location = new System.Drawing.Point(6, 150);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.StatusLabel.Size = new System.Drawing.Size(186, 18);
            this.StatusLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StatusLabel.TabIndex = 12;
            this.StatusLabel.Tag = "PHASE?Configuration?Label";
            this.StatusLabel.Text = "Status";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StatusTextBox
            // 
            this.StatusTextBox.Location = new System.Drawing.Point(198, 150);
            this.StatusTextBox.Name = "StatusTextBox";
            this.StatusTextBox.ShouldValidateValue = true;
            this.StatusTextBox.Size = new System.Drawing.Size(246, 18);
            this.StatusTextBox.TabIndex = 13;
            this.StatusTextBox.Tag = "PHASE?Configuration";
            this.StatusTextBox.Text = "";
            this.StatusTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ManipulatedVariableLabel
            // 
            this.ManipulatedVariableLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.ManipulatedVariableLabel.Location = new System.Drawing.Point(6, 53);
            this.ManipulatedVariableLabel.Name = "ManipulatedVariableLabel";
            this.ManipulatedVariableLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.ManipulatedVariableLabel.Size = new System.Drawing.Size(186, 18);
            this.ManipulatedVariableLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.ManipulatedVariableLabel.TabIndex = 4;
            this.ManipulatedVariableLabel.Tag = "textBoxTunDlmn?Label";
            this.ManipulatedVariableLabel.Text = "Manipulated variable jump";
            this.ManipulatedVariableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ManipulatedVariableTextBox
            // 
            this.ManipulatedVariableTextBox.Location = new System.Drawing.Point(198, 54);
            this.ManipulatedVariableTextBox.Name = "ManipulatedVariableTextBox";
            this.ManipulatedVariableTextBox.ShouldValidateValue = true;
            this.ManipulatedVariableTextBox.Size = new System.Drawing.Size(96, 18);
            this.ManipulatedVariableTextBox.TabIndex = 5;
            this.ManipulatedVariableTextBox.Tag = "textBoxTunDlmn";
            this.ManipulatedVariableTextBox.Text = "3.08";
            this.ManipulatedVariableTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // OptimizationSetpointLabel
            // 
            this.OptimizationSetpointLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.OptimizationSetpointLabel.Location = new System.Drawing.Point(6, 78);
            this.OptimizationSetpointLabel.Name = "OptimizationSetpointLabel";
            this.OptimizationSetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.OptimizationSetpointLabel.Size = new System.Drawing.Size(186, 18);
            this.OptimizationSetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.OptimizationSetpointLabel.TabIndex = 6;
            this.OptimizationSetpointLabel.Tag = "textBoxMspInt?Label";
            this.OptimizationSetpointLabel.Text = "Setpoint";
            this.OptimizationSetpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OptimizationSetpointTextBox
            // 
            this.OptimizationSetpointTextBox.Location = new System.Drawing.Point(198, 78);
            this.OptimizationSetpointTextBox.Name = "OptimizationSetpointTextBox";
            this.OptimizationSetpointTextBox.ShouldValidateValue = true;
            this.OptimizationSetpointTextBox.Size = new System.Drawing.Size(96, 18);
            this.OptimizationSetpointTextBox.TabIndex = 7;
            this.OptimizationSetpointTextBox.Tag = "textBoxMspInt";
            this.OptimizationSetpointTextBox.Text = "3.08";
            this.OptimizationSetpointTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DerivativeDelayTextBox
            // 
            this.DerivativeDelayTextBox.Location = new System.Drawing.Point(198, 246);
            this.DerivativeDelayTextBox.Name = "DerivativeDelayTextBox";
            this.DerivativeDelayTextBox.ShouldValidateValue = true;
            this.DerivativeDelayTextBox.Size = new System.Drawing.Size(96, 18);
            this.DerivativeDelayTextBox.TabIndex = 21;
            this.DerivativeDelayTextBox.Tag = "textBoxDf";
            this.DerivativeDelayTextBox.Text = "6.493";
            this.DerivativeDelayTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DerivativeDelayLabel
            // 
            this.DerivativeDelayLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.DerivativeDelayLabel.Location = new System.Drawing.Point(6, 246);
            this.DerivativeDelayLabel.Name = "DerivativeDelayLabel";
            this.DerivativeDelayLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.DerivativeDelayLabel.Size = new System.Drawing.Size(186, 18);
            this.DerivativeDelayLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.DerivativeDelayLabel.TabIndex = 20;
            this.DerivativeDelayLabel.Tag = "textBoxDf?Label";
            this.DerivativeDelayLabel.Text = "Coefficient DT1:";
            this.DerivativeDelayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LMNOutputLabel
            // 
            this.LMNOutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.LMNOutputLabel.Location = new System.Drawing.Point(714, 54);
            this.LMNOutputLabel.Name = "LMNOutputLabel";
            this.LMNOutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Transparent;
            this.LMNOutputLabel.Size = new System.Drawing.Size(204, 18);
            this.LMNOutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.LMNOutputLabel.TabIndex = 33;
            this.LMNOutputLabel.Tag = "textBoxLmn?Label";
            this.LMNOutputLabel.Text = "Output [%]";
            this.LMNOutputLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // OptimizationReadOnlySetpointLabel
            // 
            this.OptimizationReadOnlySetpointLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
            this.OptimizationReadOnlySetpointLabel.Location = new System.Drawing.Point(6, 78);
            this.OptimizationReadOnlySetpointLabel.Name = "OptimizationReadOnlySetpointLabel";
            this.OptimizationReadOnlySetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Color1;
            this.OptimizationReadOnlySetpointLabel.Size = new System.Drawing.Size(186, 18);
            this.OptimizationReadOnlySetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.OptimizationReadOnlySetpointLabel.TabIndex = 6;
            this.OptimizationReadOnlySetpointLabel.Tag = "MSP_INT_ReadOnly?Label";
            this.OptimizationReadOnlySetpointLabel.Text = "Setpoint";
            this.OptimizationReadOnlySetpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CompositeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.OptimizationReadOnlySetpointLabel);
            this.Controls.Add(this.LMNOutputLabel);
            this.Controls.Add(this.DerivativeDelayTextBox);
            this.Controls.Add(this.DerivativeDelayLabel);
            this.Controls.Add(this.OptimizationSetpointLabel);
            this.Controls.Add(this.OptimizationSetpointTextBox);
            this.Controls.Add(this.ManipulatedVariableLabel);
            this.Controls.Add(this.ManipulatedVariableTextBox);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.StatusTextBox);
            this.Controls.Add(this.StopTuningButton);
            this.Controls.Add(this.StartTuningButton);
            this.Controls.Add(this.StopTuningLabel);
            this.Controls.Add(this.StartTuningLabel);
            this.Controls.Add(this.TuningModeLabel);
            this.Controls.Add(this.TuningModeComboBox);
            this.Controls.Add(this.SetPointTextBox);
            this.Controls.Add(this.CurrentValuesHeaderLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.LBLineSet);
            this.Controls.Add(this.LMNTextBox);
            this.Controls.Add(this.ManualOutputCheckBox);
            this.Controls.Add(this.OutputLabel);
            this.Controls.Add(this.SendCurrentValuesToCPUButton);
            this.Controls.Add(this.graphicsContainer1);
            this.Controls.Add(this.InputTextBox);
            this.Controls.Add(this.InputLabel);
            this.Controls.Add(this.ManualSetpointCheckBox);
            this.Controls.Add(this.SetpointLabel);
            this.Controls.Add(this.MANTextBox);
            this.Controls.Add(this.OptimizationHeaderLabel);
            this.Controls.Add(this.IRateTextBox);
            this.Controls.Add(this.PRateLabel);
            this.Controls.Add(this.PRateTextBox);
            this.Controls.Add(this.WeightingFactorTextBox);
            this.Controls.Add(this.SendOptimizationValuesToCPUButton);
            this.Controls.Add(this.WeightingFactorLabel);
            this.Controls.Add(this.SendOptimizationValuesToCPULabel);
            this.Controls.Add(this.DRateTextBox);
            this.Controls.Add(this.IRateLabel);
            this.Controls.Add(this.DRateLabel);
            this.Name = "CompositeControl";
            this.Size = new System.Drawing.Size(1004, 317);
            ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightingFactorTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DRateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetPointTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LMNTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MANTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManipulatedVariableTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptimizationSetpointTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DerivativeDelayTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
