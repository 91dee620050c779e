/*
 * Builds the emergency-ramp configuration panel: a grey group box holding an image, two bold
 * headings and three label/text box pairs. The constructor creates the layout, then gives both
 * headings multi-language text. Each label and its text box share a Tag naming one value in the
 * "Configuration" context, with "PlainLabel" on the label; the max-velocity box is read-only.
 */
using Siemens.Welrator.Tech.Framework.Editor;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
  /// <summary>
  /// User-Control of the DynamicsEmergencyView
  /// </summary>
  public class UCDynamicsEmergencyRamp : Siemens.Automation.UI.Controls.UserControl
  {
    private System.ComponentModel.IContainer components;
    private Siemens.Automation.UI.Controls.Label labelHeadingVelocity;
    private Siemens.Automation.UI.Controls.Label labelHeadingAcceleration;
    private Siemens.Automation.UI.Controls.Label labelMaxVelocity;
    private Siemens.Automation.UI.Controls.TextBox tbMaxVelocity;
    private Siemens.Automation.UI.Controls.TextBox tbEmergencyStopDeceleration;
    private Siemens.Automation.UI.Controls.Label labelEmergencyStopDeceleration;
    private Siemens.Automation.UI.Controls.TextBox tbEmergencyRampDownTime;
    private Siemens.Automation.UI.Controls.Label labelEmergencyRampDownTime;
    private Siemens.Automation.UI.Controls.GroupBox gbGroupBox;
    private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainer1;

    /// <summary>
    /// Constructor
    /// </summary>
    public UCDynamicsEmergencyRamp()
    {
      InitializeComponent();
      // Must follow InitializeComponent, because the labels are created there and would still be
      // null before it.
      this.labelHeadingVelocity.MultiLanguageText = new MultiLanguageString("labelHeadingVelocityText", typeof(DynamicGeneralResources));
      this.labelHeadingAcceleration.MultiLanguageText = new MultiLanguageString("labelHeadingAccelerationText", typeof(DynamicGeneralResources));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The owned components are released only on an explicit Dispose, while base cleanup runs on
      // both paths.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Text box initialization and layout are suspended while properties are set, then ended and
    /// resumed together once every control is added.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDynamicsEmergencyRamp));
      this.labelHeadingVelocity = new Siemens.Automation.UI.Controls.Label();
      this.labelHeadingAcceleration = new Siemens.Automation.UI.Controls.Label();
      this.labelMaxVelocity = new Siemens.Automation.UI.Controls.Label();
      this.tbMaxVelocity = new Siemens.Automation.UI.Controls.TextBox();
      this.labelEmergencyStopDeceleration = new Siemens.Automation.UI.Controls.Label();
      this.tbEmergencyStopDeceleration = new Siemens.Automation.UI.Controls.TextBox();
      this.tbEmergencyRampDownTime = new Siemens.Automation.UI.Controls.TextBox();
      this.labelEmergencyRampDownTime = new Siemens.Automation.UI.Controls.Label();
      this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
      this.graphicsContainer1 = new Siemens.Automation.UI.Controls.GraphicsContainer();
      ((System.ComponentModel.ISupportInitialize)(this.tbMaxVelocity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbEmergencyStopDeceleration)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbEmergencyRampDownTime)).BeginInit();
      this.gbGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelHeadingVelocity
      // 
      this.labelHeadingVelocity.AccessibleName = "acLabelHeadingVelocity";
      this.labelHeadingVelocity.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
      this.labelHeadingVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
      this.labelHeadingVelocity.Location = new System.Drawing.Point(18, 24);
      this.labelHeadingVelocity.Name = "labelHeadingVelocity";
      this.labelHeadingVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
      this.labelHeadingVelocity.Size = new System.Drawing.Size(372, 18);
      this.labelHeadingVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.Auto;
      this.labelHeadingVelocity.TabIndex = 0;
      this.labelHeadingVelocity.Text = "labelHeadingVelocity";
      // 
      // labelHeadingAcceleration
      // 
      this.labelHeadingAcceleration.AccessibleName = "acLabelHeadingAcceleration";
      this.labelHeadingAcceleration.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
      this.labelHeadingAcceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
      this.labelHeadingAcceleration.Location = new System.Drawing.Point(18, 222);
      this.labelHeadingAcceleration.Name = "labelHeadingAcceleration";
      this.labelHeadingAcceleration.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
      this.labelHeadingAcceleration.Size = new System.Drawing.Size(372, 18);
      this.labelHeadingAcceleration.Style = Siemens.Automation.UI.Controls.LabelStyle.Auto;
      this.labelHeadingAcceleration.TabIndex = 2;
      this.labelHeadingAcceleration.Text = "labelHeadingAcceleration";
      // 
      // labelMaxVelocity
      // 
      this.labelMaxVelocity.AccessibleName = "acLabelMaxVelocity";
      this.labelMaxVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
      this.labelMaxVelocity.Location = new System.Drawing.Point(402, 42);
      this.labelMaxVelocity.Name = "labelMaxVelocity";
      this.labelMaxVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
      this.labelMaxVelocity.Size = new System.Drawing.Size(258, 18);
      this.labelMaxVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.Auto;
      this.labelMaxVelocity.TabIndex = 4;
      this.labelMaxVelocity.Tag = "Ax.MaxVelocity?Configuration?PlainLabel";
      this.labelMaxVelocity.Text = "labelMaxVelocity";
      this.labelMaxVelocity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // tbMaxVelocity
      // 
      this.tbMaxVelocity.AccessibleName = "acTbMaxVelocity";
      this.tbMaxVelocity.Location = new System.Drawing.Point(402, 66);
      this.tbMaxVelocity.Name = "tbMaxVelocity";
      this.tbMaxVelocity.ReadOnly = true;
      this.tbMaxVelocity.ShouldValidateValue = true;
      this.tbMaxVelocity.Size = new System.Drawing.Size(180, 18);
      this.tbMaxVelocity.TabIndex = 5;
      this.tbMaxVelocity.Tag = "Ax.MaxVelocity.ReadOnly?Configuration";
      this.tbMaxVelocity.Text = WiringTestResources.labelWiringTestDirectionRequestToolTip;
      // 
      // labelEmergencyStopDeceleration
      // 
      this.labelEmergencyStopDeceleration.AccessibleName = "acLabelEmergencyStopDeceleration";
      this.labelEmergencyStopDeceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
      this.labelEmergencyStopDeceleration.Location = new System.Drawing.Point(402, 312);
      this.labelEmergencyStopDeceleration.Name = "labelEmergencyStopDeceleration";
      this.labelEmergencyStopDeceleration.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
      this.labelEmergencyStopDeceleration.Size = new System.Drawing.Size(258, 18);
      this.labelEmergencyStopDeceleration.Style = Siemens.Automation.UI.Controls.LabelStyle.Auto;
      this.labelEmergencyStopDeceleration.TabIndex = 7;
      this.labelEmergencyStopDeceleration.Tag = "Ax.EmergencyDec?Configuration?PlainLabel";
      this.labelEmergencyStopDeceleration.Text = "labelEmergencyStopDeceleration";
      this.labelEmergencyStopDeceleration.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // tbEmergencyStopDeceleration
      // 
      this.tbEmergencyStopDeceleration.AccessibleName = "acTbEmergencyStopDeceleration";
      this.tbEmergencyStopDeceleration.Location = new System.Drawing.Point(402, 336);
      this.tbEmergencyStopDeceleration.Name = "tbEmergencyStopDeceleration";
      this.tbEmergencyStopDeceleration.ShouldValidateValue = true;
      this.tbEmergencyStopDeceleration.Size = new System.Drawing.Size(180, 18);
      this.tbEmergencyStopDeceleration.TabIndex = 8;
      this.tbEmergencyStopDeceleration.Tag = "Ax.EmergencyDec?Configuration";
      this.tbEmergencyStopDeceleration.Text = WiringTestResources.labelWiringTestDirectionRequestToolTip;
      // 
      // tbEmergencyRampDownTime
      // 
      this.tbEmergencyRampDownTime.AccessibleName = "acTbEmergencyRampDownTime";
      this.tbEmergencyRampDownTime.Location = new System.Drawing.Point(90, 402);
      this.tbEmergencyRampDownTime.Name = "tbEmergencyRampDownTime";
      this.tbEmergencyRampDownTime.ShouldValidateValue = true;
      this.tbEmergencyRampDownTime.Size = new System.Drawing.Size(102, 18);
      this.tbEmergencyRampDownTime.TabIndex = 10;
      this.tbEmergencyRampDownTime.Tag = "EmergencyRampDownTime?Configuration";
      this.tbEmergencyRampDownTime.Text = WiringTestResources.labelWiringTestDirectionRequestToolTip;
      // 
      // labelEmergencyRampDownTime
      // 
      this.labelEmergencyRampDownTime.AccessibleName = "acLabelEmergencyRampDownTime";
      this.labelEmergencyRampDownTime.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
      this.labelEmergencyRampDownTime.Location = new System.Drawing.Point(90, 426);
      this.labelEmergencyRampDownTime.Name = "labelEmergencyRampDownTime";
      this.labelEmergencyRampDownTime.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Text;
      this.labelEmergencyRampDownTime.Size = new System.Drawing.Size(300, 18);
      this.labelEmergencyRampDownTime.Style = Siemens.Automation.UI.Controls.LabelStyle.Auto;
      this.labelEmergencyRampDownTime.TabIndex = 12;
      this.labelEmergencyRampDownTime.Tag = "EmergencyRampDownTime?Configuration?PlainLabel";
      this.labelEmergencyRampDownTime.Text = "labelEmergencyRampDownTime";
      // 
      // gbGroupBox
      // 
      this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.gbGroupBox.Controls.Add(this.labelEmergencyRampDownTime);
      this.gbGroupBox.Controls.Add(this.tbEmergencyRampDownTime);
      this.gbGroupBox.Controls.Add(this.tbEmergencyStopDeceleration);
      this.gbGroupBox.Controls.Add(this.labelEmergencyStopDeceleration);
      this.gbGroupBox.Controls.Add(this.tbMaxVelocity);
      this.gbGroupBox.Controls.Add(this.labelMaxVelocity);
      this.gbGroupBox.Controls.Add(this.labelHeadingAcceleration);
      this.gbGroupBox.Controls.Add(this.labelHeadingVelocity);
      this.gbGroupBox.Controls.Add(this.graphicsContainer1);
      this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.None;
      this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.gbGroupBox.LineWeight = 0;
      this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
      this.gbGroupBox.Name = "gbGroupBox";
      this.gbGroupBox.Size = new System.Drawing.Size(672, 456);
      this.gbGroupBox.TabIndex = 0;
      this.gbGroupBox.TabStop = false;
      // 
      // graphicsContainer1
      // 
      this.graphicsContainer1.CanDrawFocusLine = false;
      this.graphicsContainer1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DisabledImage")));
      this.graphicsContainer1.DownImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.DownImage")));
      this.graphicsContainer1.Image = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.Image")));
      this.graphicsContainer1.Location = new System.Drawing.Point(18, 42);
      this.graphicsContainer1.Name = "graphicsContainer1";
      this.graphicsContainer1.NormalImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.NormalImage")));
      this.graphicsContainer1.OverImage = ((System.Drawing.Image)(resources.GetObject("graphicsContainer1.OverImage")));
      this.graphicsContainer1.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.None;
      this.graphicsContainer1.Size = new System.Drawing.Size(378, 354);
      this.graphicsContainer1.TabIndex = 13;
      this.graphicsContainer1.TabStop = false;
      this.graphicsContainer1.UseVisualStyleBackColor = true;
      // 
      // UCDynamicsEmergencyRamp
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.gbGroupBox);
      this.Name = "UCDynamicsEmergencyRamp";
      this.Size = new System.Drawing.Size(696, 480);
      ((System.ComponentModel.ISupportInitialize)(this.tbMaxVelocity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbEmergencyStopDeceleration)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbEmergencyRampDownTime)).EndInit();
      this.gbGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
