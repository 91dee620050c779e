using System.Drawing;
using System.Windows.Forms;
using Siemens.Welrator.Tech.PIDClassic.Utilities;
using Siemens.Welrator.Tech.PIDClassic.Resources;

using Siemens.Automation.UI.Controls;
using Siemens.Automation.Basics;
using System.ComponentModel;


namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning
{
  public class CompositeControl : Siemens.Automation.UI.Controls.UserControl
  {
    public CompositeControl()
    {
      InitializeComponent();
      Localize();
    }

    private void Localize()
    {
      OptimizationHeaderLabel.MultiLanguageText =
    new MultiLanguageString("OptimizationHeaderLabelDisplayName", typeof(ContCChartControlResources));
      CurrentValuesHeaderLabel.MultiLanguageText =
        new MultiLanguageString("CurrentValuesHeaderLabelDisplayName", typeof(ContCChartControlResources));
    }

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeControl));
      this.OptimizationHeaderLabel = new Siemens.Automation.UI.Controls.Label();
      this.IRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
      this.PRateLabel = new Siemens.Automation.UI.Controls.Label();
      this.PRateTextBox = new Siemens.Automation.UI.Controls.TextBox();
      this.LagFactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
      this.SendOptimizationValuesToCPUButton = new Siemens.Automation.UI.Controls.Button();
      this.LagFactorLabel = new Siemens.Automation.UI.Controls.Label();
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
      this.ManSetpointLabel = new Siemens.Automation.UI.Controls.Label();
      this.LMNOutputLabel = new Siemens.Automation.UI.Controls.Label();
      ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LagFactorTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DRateTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SetPointTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LMNTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.MANTextBox)).BeginInit();
      this.SuspendLayout();
      // 
      // OptimizationHeaderLabel
      // 
      this.OptimizationHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
      this.OptimizationHeaderLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.OptimizationHeaderLabel.Location = new System.Drawing.Point(16, 8);
      this.OptimizationHeaderLabel.Name = "OptimizationHeaderLabel";
      this.OptimizationHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.OptimizationHeaderLabel.Size = new System.Drawing.Size(100, 18);
      this.OptimizationHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.OptimizationHeaderLabel.TabIndex = 1;
      this.OptimizationHeaderLabel.Text = "Optimization";
      // 
      // IRateTextBox
      // 
      this.IRateTextBox.Location = new System.Drawing.Point(162, 66);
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
      this.PRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.PRateLabel.Location = new System.Drawing.Point(6, 42);
      this.PRateLabel.Name = "PRateLabel";
      this.PRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.PRateLabel.Size = new System.Drawing.Size(150, 18);
      this.PRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.PRateLabel.TabIndex = 2;
      this.PRateLabel.Tag = "textBoxGain?Label";
      this.PRateLabel.Text = "P";
      this.PRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // PRateTextBox
      // 
      this.PRateTextBox.Location = new System.Drawing.Point(162, 42);
      this.PRateTextBox.Name = "PRateTextBox";
      this.PRateTextBox.ShouldValidateValue = true;
      this.PRateTextBox.Size = new System.Drawing.Size(66, 18);
      this.PRateTextBox.TabIndex = 3;
      this.PRateTextBox.Tag = "textBoxGain";
      this.PRateTextBox.Text = "3.08";
      this.PRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // LagFactorTextBox
      // 
      this.LagFactorTextBox.Location = new System.Drawing.Point(162, 114);
      this.LagFactorTextBox.Name = "LagFactorTextBox";
      this.LagFactorTextBox.ShouldValidateValue = true;
      this.LagFactorTextBox.Size = new System.Drawing.Size(66, 18);
      this.LagFactorTextBox.TabIndex = 9;
      this.LagFactorTextBox.Tag = "textBoxTmLag";
      this.LagFactorTextBox.Text = "6.493";
      this.LagFactorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // SendOptimizationValuesToCPUButton
      // 
      this.SendOptimizationValuesToCPUButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDisabled")));
      this.SendOptimizationValuesToCPUButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconDown")));
      this.SendOptimizationValuesToCPUButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconNormal")));
      this.SendOptimizationValuesToCPUButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("SendOptimizationValuesToCPUButton.IconOver")));
      this.SendOptimizationValuesToCPUButton.Location = new System.Drawing.Point(162, 138);
      this.SendOptimizationValuesToCPUButton.Name = "SendOptimizationValuesToCPUButton";
      this.SendOptimizationValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Normal;
      this.SendOptimizationValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
      this.SendOptimizationValuesToCPUButton.TabIndex = 10;
      this.SendOptimizationValuesToCPUButton.Tag = "SendOptimizationValuesToCPUButton";
      this.SendOptimizationValuesToCPUButton.UseVisualStyleBackColor = true;
      // 
      // LagFactorLabel
      // 
      this.LagFactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.LagFactorLabel.Location = new System.Drawing.Point(6, 114);
      this.LagFactorLabel.Name = "LagFactorLabel";
      this.LagFactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.LagFactorLabel.Size = new System.Drawing.Size(150, 18);
      this.LagFactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.LagFactorLabel.TabIndex = 8;
      this.LagFactorLabel.Tag = "textBoxTmLag?Label";
      this.LagFactorLabel.Text = "Lag Factor";
      this.LagFactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // SendOptimizationValuesToCPULabel
      // 
      this.SendOptimizationValuesToCPULabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.SendOptimizationValuesToCPULabel.Location = new System.Drawing.Point(186, 138);
      this.SendOptimizationValuesToCPULabel.Name = "SendOptimizationValuesToCPULabel";
      this.SendOptimizationValuesToCPULabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.SendOptimizationValuesToCPULabel.Size = new System.Drawing.Size(186, 18);
      this.SendOptimizationValuesToCPULabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.SendOptimizationValuesToCPULabel.TabIndex = 11;
      this.SendOptimizationValuesToCPULabel.Tag = "SendOptimizationValuesToCPUButton?PlainLabel";
      this.SendOptimizationValuesToCPULabel.Text = "Load PID parameter to project";
      this.SendOptimizationValuesToCPULabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // DRateTextBox
      // 
      this.DRateTextBox.Location = new System.Drawing.Point(162, 90);
      this.DRateTextBox.Name = "DRateTextBox";
      this.DRateTextBox.ShouldValidateValue = true;
      this.DRateTextBox.Size = new System.Drawing.Size(66, 18);
      this.DRateTextBox.TabIndex = 7;
      this.DRateTextBox.Tag = "textBoxTd";
      this.DRateTextBox.Text = "6.493";
      this.DRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // IRateLabel
      // 
      this.IRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.IRateLabel.Location = new System.Drawing.Point(6, 66);
      this.IRateLabel.Name = "IRateLabel";
      this.IRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.IRateLabel.Size = new System.Drawing.Size(150, 18);
      this.IRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.IRateLabel.TabIndex = 4;
      this.IRateLabel.Tag = "textBoxTi?Label";
      this.IRateLabel.Text = "I";
      this.IRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // DRateLabel
      // 
      this.DRateLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.DRateLabel.Location = new System.Drawing.Point(6, 90);
      this.DRateLabel.Name = "DRateLabel";
      this.DRateLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.DRateLabel.Size = new System.Drawing.Size(150, 18);
      this.DRateLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.DRateLabel.TabIndex = 6;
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
      this.SetPointTextBox.TabIndex = 15;
      this.SetPointTextBox.Tag = "textBoxSpInt";
      this.SetPointTextBox.Text = "75";
      this.SetPointTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // CurrentValuesHeaderLabel
      // 
      this.CurrentValuesHeaderLabel.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
      this.CurrentValuesHeaderLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.CurrentValuesHeaderLabel.Location = new System.Drawing.Point(484, 8);
      this.CurrentValuesHeaderLabel.Name = "CurrentValuesHeaderLabel";
      this.CurrentValuesHeaderLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
      this.CurrentValuesHeaderLabel.Size = new System.Drawing.Size(200, 18);
      this.CurrentValuesHeaderLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.CurrentValuesHeaderLabel.TabIndex = 12;
      this.CurrentValuesHeaderLabel.Text = "Current Values";
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.Black;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.label4.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.label4.Location = new System.Drawing.Point(732, 86);
      this.label4.Name = "label4";
      this.label4.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.label4.Size = new System.Drawing.Size(120, 2);
      this.label4.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.label4.TabIndex = 60;
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.Black;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.label3.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.label3.Location = new System.Drawing.Point(618, 102);
      this.label3.Name = "label3";
      this.label3.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.label3.Size = new System.Drawing.Size(2, 36);
      this.label3.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.label3.TabIndex = 59;
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.Black;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.label2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.label2.Location = new System.Drawing.Point(552, 136);
      this.label2.Name = "label2";
      this.label2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.label2.Size = new System.Drawing.Size(66, 2);
      this.label2.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.label2.TabIndex = 58;
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label5
      // 
      this.label5.BackColor = System.Drawing.Color.Black;
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.label5.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.label5.Location = new System.Drawing.Point(618, 102);
      this.label5.Name = "label5";
      this.label5.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.label5.Size = new System.Drawing.Size(72, 2);
      this.label5.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.label5.TabIndex = 57;
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // LBLineSet
      // 
      this.LBLineSet.BackColor = System.Drawing.Color.Black;
      this.LBLineSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.LBLineSet.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.LBLineSet.Location = new System.Drawing.Point(552, 86);
      this.LBLineSet.Name = "LBLineSet";
      this.LBLineSet.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.LBLineSet.Size = new System.Drawing.Size(138, 2);
      this.LBLineSet.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.LBLineSet.TabIndex = 56;
      this.LBLineSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // LMNTextBox
      // 
      this.LMNTextBox.Location = new System.Drawing.Point(852, 78);
      this.LMNTextBox.Name = "LMNTextBox";
      this.LMNTextBox.ShouldValidateValue = true;
      this.LMNTextBox.Size = new System.Drawing.Size(66, 18);
      this.LMNTextBox.TabIndex = 20;
      this.LMNTextBox.Tag = "textBoxLmn";
      this.LMNTextBox.Text = "0";
      this.LMNTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ManualOutputCheckBox
      // 
      this.ManualOutputCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 201, 21);
      this.ManualOutputCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ManualOutputCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.ManualOutputCheckBox.Location = new System.Drawing.Point(720, 30);
      this.ManualOutputCheckBox.Name = "ManualOutputCheckBox";
      this.ManualOutputCheckBox.ReadOnly = false;
      this.ManualOutputCheckBox.Size = new System.Drawing.Size(198, 21);
      this.ManualOutputCheckBox.TabIndex = 18;
      this.ManualOutputCheckBox.Tag = "MAN_ON?Online";
      this.ManualOutputCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ManualOutputCheckBox.UseVisualStyleBackColor = true;
      // 
      // OutputLabel
      // 
      this.OutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.OutputLabel.Location = new System.Drawing.Point(714, 54);
      this.OutputLabel.Name = "OutputLabel";
      this.OutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.OutputLabel.Size = new System.Drawing.Size(204, 18);
      this.OutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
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
      this.SendCurrentValuesToCPUButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Normal;
      this.SendCurrentValuesToCPUButton.Size = new System.Drawing.Size(18, 18);
      this.SendCurrentValuesToCPUButton.TabIndex = 22;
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
      this.graphicsContainer1.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.AutoSize;
      this.graphicsContainer1.Size = new System.Drawing.Size(42, 42);
      this.graphicsContainer1.TabIndex = 21;
      this.graphicsContainer1.UseVisualStyleBackColor = true;
      // 
      // InputTextBox
      // 
      this.InputTextBox.Location = new System.Drawing.Point(486, 126);
      this.InputTextBox.Name = "InputTextBox";
      this.InputTextBox.ShouldValidateValue = true;
      this.InputTextBox.Size = new System.Drawing.Size(66, 18);
      this.InputTextBox.TabIndex = 17;
      this.InputTextBox.Tag = "textBoxPv";
      this.InputTextBox.Text = "75";
      this.InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // InputLabel
      // 
      this.InputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.InputLabel.Location = new System.Drawing.Point(486, 102);
      this.InputLabel.Name = "InputLabel";
      this.InputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.InputLabel.Size = new System.Drawing.Size(126, 21);
      this.InputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.InputLabel.TabIndex = 16;
      this.InputLabel.Tag = "textBoxPv?Label";
      this.InputLabel.Text = "Input [%]";
      // 
      // ManualSetpointCheckBox
      // 
      this.ManualSetpointCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
      this.ManualSetpointCheckBox.AutoSize = true;
      this.ManualSetpointCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.ManualSetpointCheckBox.Location = new System.Drawing.Point(486, 30);
      this.ManualSetpointCheckBox.Name = "ManualSetpointCheckBox";
      this.ManualSetpointCheckBox.ReadOnly = false;
      this.ManualSetpointCheckBox.Size = new System.Drawing.Size(15, 15);
      this.ManualSetpointCheckBox.TabIndex = 13;
      this.ManualSetpointCheckBox.Tag = "SP_ON";
      this.ManualSetpointCheckBox.UseVisualStyleBackColor = true;
      // 
      // SetpointLabel
      // 
      this.SetpointLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.SetpointLabel.Location = new System.Drawing.Point(486, 54);
      this.SetpointLabel.Name = "SetpointLabel";
      this.SetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.SetpointLabel.Size = new System.Drawing.Size(138, 18);
      this.SetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.SetpointLabel.TabIndex = 14;
      this.SetpointLabel.Tag = "textBoxSpInt?Label";
      this.SetpointLabel.Text = "Setpoint [%]";
      // 
      // MANTextBox
      // 
      this.MANTextBox.Location = new System.Drawing.Point(852, 78);
      this.MANTextBox.Name = "MANTextBox";
      this.MANTextBox.ShouldValidateValue = true;
      this.MANTextBox.Size = new System.Drawing.Size(66, 18);
      this.MANTextBox.TabIndex = 20;
      this.MANTextBox.Tag = "textBoxMan";
      this.MANTextBox.Text = "0";
      this.MANTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ManSetpointLabel
      // 
      this.ManSetpointLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.ManSetpointLabel.Location = new System.Drawing.Point(486, 54);
      this.ManSetpointLabel.Name = "ManSetpointLabel";
      this.ManSetpointLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.ManSetpointLabel.Size = new System.Drawing.Size(138, 18);
      this.ManSetpointLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.ManSetpointLabel.TabIndex = 65;
      this.ManSetpointLabel.Tag = "SP_INT_MAN?Label";
      this.ManSetpointLabel.Text = "Man Setpoint [%]";
      // 
      // LMNOutputLabel
      // 
      this.LMNOutputLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Common;
      this.LMNOutputLabel.Location = new System.Drawing.Point(714, 54);
      this.LMNOutputLabel.Name = "LMNOutputLabel";
      this.LMNOutputLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Alarm;
      this.LMNOutputLabel.Size = new System.Drawing.Size(204, 18);
      this.LMNOutputLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
      this.LMNOutputLabel.TabIndex = 19;
      this.LMNOutputLabel.Tag = "textBoxLmn?Label";
      this.LMNOutputLabel.Text = "Output [%]";
      this.LMNOutputLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // CompositeControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoScroll = true;
      this.Controls.Add(this.LMNOutputLabel);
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
      this.Controls.Add(this.MANTextBox);
      this.Controls.Add(this.OptimizationHeaderLabel);
      this.Controls.Add(this.IRateTextBox);
      this.Controls.Add(this.PRateLabel);
      this.Controls.Add(this.PRateTextBox);
      this.Controls.Add(this.LagFactorTextBox);
      this.Controls.Add(this.SendOptimizationValuesToCPUButton);
      this.Controls.Add(this.LagFactorLabel);
      this.Controls.Add(this.SendOptimizationValuesToCPULabel);
      this.Controls.Add(this.DRateTextBox);
      this.Controls.Add(this.IRateLabel);
      this.Controls.Add(this.DRateLabel);
      this.Controls.Add(this.SetPointTextBox);
      this.Controls.Add(this.SetpointLabel);
      this.Controls.Add(this.ManSetpointLabel);
      this.Name = "CompositeControl";
      this.Size = new System.Drawing.Size(1004, 176);
      ((System.ComponentModel.ISupportInitialize)(this.IRateTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PRateTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LagFactorTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DRateTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SetPointTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LMNTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.InputTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.MANTextBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private Siemens.Automation.UI.Controls.Label OptimizationHeaderLabel;
    private Siemens.Automation.UI.Controls.TextBox IRateTextBox;
    private Siemens.Automation.UI.Controls.Label PRateLabel;
    private Siemens.Automation.UI.Controls.TextBox PRateTextBox;
    private Siemens.Automation.UI.Controls.TextBox LagFactorTextBox;
    private Siemens.Automation.UI.Controls.Button SendOptimizationValuesToCPUButton;
    private Siemens.Automation.UI.Controls.Label LagFactorLabel;
    private Siemens.Automation.UI.Controls.Label SendOptimizationValuesToCPULabel;
    private Siemens.Automation.UI.Controls.TextBox DRateTextBox;
    private Siemens.Automation.UI.Controls.Label IRateLabel;
    private Siemens.Automation.UI.Controls.Label DRateLabel;
    private Siemens.Automation.UI.Controls.TextBox SetPointTextBox;
    private Siemens.Automation.UI.Controls.Label CurrentValuesHeaderLabel;
    private Siemens.Automation.UI.Controls.Label label4;
    private Siemens.Automation.UI.Controls.Label label3;
    private Siemens.Automation.UI.Controls.Label label2;
    private Siemens.Automation.UI.Controls.Label label5;
    private Siemens.Automation.UI.Controls.Label LBLineSet;
    private Siemens.Automation.UI.Controls.TextBox LMNTextBox;
    private Siemens.Automation.UI.Controls.CheckBox ManualOutputCheckBox;
    private Siemens.Automation.UI.Controls.Label OutputLabel;
    private Siemens.Automation.UI.Controls.Button SendCurrentValuesToCPUButton;
    private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainer1;
    private Siemens.Automation.UI.Controls.TextBox InputTextBox;
    private Siemens.Automation.UI.Controls.Label InputLabel;
    private Siemens.Automation.UI.Controls.CheckBox ManualSetpointCheckBox;
    private Siemens.Automation.UI.Controls.Label SetpointLabel;
    private Siemens.Automation.UI.Controls.TextBox MANTextBox;
    private Siemens.Automation.UI.Controls.Label ManSetpointLabel;
    private Siemens.Automation.UI.Controls.Label LMNOutputLabel;
  }

}
