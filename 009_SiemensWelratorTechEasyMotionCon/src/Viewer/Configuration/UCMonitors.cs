/*
 * Builds a monitor-settings panel. An outer group box holds a checkbox and two text boxes for
 * target-approach time and following distance. It also holds a linear and a rotary group box, each
 * pairing an image with target-range and standstill-range text boxes. Each text box's Tag key,
 * such as "Ax.TargetRange?Configuration", also appears on its label with "?PlainLabel" appended.
 */
using System.ComponentModel;

using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

#pragma warning disable 436

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    public class UCMonitors : UserControl
    {
        public UCMonitors()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because the labels are null before it. Both
            // target labels get one shared MultiLanguageString, which replaces the designer text
            // "labelTarget".
            this.labelTargetRotary.MultiLanguageText = this.labelTargetLinear.MultiLanguageText = new MultiLanguageString("labelTargetLinearText", typeof(BusinessLogic.Resources.MonitorResources));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases components; the base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMonitors));
            this.gcLinearAxisTarget = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelLinearTargeRange = new Siemens.Automation.UI.Controls.Label();
            this.labelLinearStandstillRange = new Siemens.Automation.UI.Controls.Label();
            this.tbLinearTargetRange = new Siemens.Automation.UI.Controls.TextBox();
            this.tbLinearStandstillRange = new Siemens.Automation.UI.Controls.TextBox();
            this.labelMonitoringTimeForTargetApproach = new Siemens.Automation.UI.Controls.Label();
            this.labelMaxAllowedForFollowingDistance = new Siemens.Automation.UI.Controls.Label();
            this.tbMonitoringTimeForTargetApproach = new Siemens.Automation.UI.Controls.TextBox();
            this.tbMaxAllowedForFollowingDistance = new Siemens.Automation.UI.Controls.TextBox();
            this.gcRadialAxisTarget = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelRadialAxisTargeRange = new Siemens.Automation.UI.Controls.Label();
            this.labelRadialAxisStillstandRange = new Siemens.Automation.UI.Controls.Label();
            this.tbRadialAxisTargetRange = new Siemens.Automation.UI.Controls.TextBox();
            this.tbRadialStandstillRange = new Siemens.Automation.UI.Controls.TextBox();
            this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.checkBoxMonitorTargetApproach = new Siemens.Automation.UI.Controls.CheckBox();
            this.groupBoxAxisLinear = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelTargetLinear = new Siemens.Automation.UI.Controls.Label();
            this.groupBoxAxisRotary = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelTargetRotary = new Siemens.Automation.UI.Controls.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearTargetRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearStandstillRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMonitoringTimeForTargetApproach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxAllowedForFollowingDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialAxisTargetRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialStandstillRange)).BeginInit();
            this.gbGroupBox.SuspendLayout();
            this.groupBoxAxisLinear.SuspendLayout();
            this.groupBoxAxisRotary.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcLinearAxisTarget
            // 
            this.gcLinearAxisTarget.AccessibleName = "acGcLinearAxisTarget";
            this.gcLinearAxisTarget.CanDrawFocusLine = false;
            this.gcLinearAxisTarget.DisabledImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisTarget.DisabledImage")));
            this.gcLinearAxisTarget.DownImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisTarget.DownImage")));
            this.gcLinearAxisTarget.Image = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisTarget.Image")));
            this.gcLinearAxisTarget.Location = new System.Drawing.Point(66, 37);
            this.gcLinearAxisTarget.Name = "gcLinearAxisTarget";
            this.gcLinearAxisTarget.NormalImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisTarget.NormalImage")));
            this.gcLinearAxisTarget.OverImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisTarget.OverImage")));
            this.gcLinearAxisTarget.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Disabled;
            this.gcLinearAxisTarget.Size = new System.Drawing.Size(458, 130);
            this.gcLinearAxisTarget.TabIndex = 0;
            this.gcLinearAxisTarget.UseVisualStyleBackColor = true;
            // 
            // labelLinearTargeRange
            // 
            this.labelLinearTargeRange.AccessibleName = "acLabelLinearTargeRange";
            this.labelLinearTargeRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelLinearTargeRange.Location = new System.Drawing.Point(0, 12);
            this.labelLinearTargeRange.Name = "labelLinearTargeRange";
            this.labelLinearTargeRange.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelLinearTargeRange.Size = new System.Drawing.Size(294, 18);
            this.labelLinearTargeRange.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelLinearTargeRange.TabIndex = 1;
            this.labelLinearTargeRange.Tag = "Ax.TargetRange?Configuration?PlainLabel";
            this.labelLinearTargeRange.Text = "labelLinearTargeRange";
            this.labelLinearTargeRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLinearStandstillRange
            // 
            this.labelLinearStandstillRange.AccessibleName = "acLabelLinearStandstillRange";
            this.labelLinearStandstillRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelLinearStandstillRange.Location = new System.Drawing.Point(0, 174);
            this.labelLinearStandstillRange.Name = "labelLinearStandstillRange";
            this.labelLinearStandstillRange.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelLinearStandstillRange.Size = new System.Drawing.Size(294, 18);
            this.labelLinearStandstillRange.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelLinearStandstillRange.TabIndex = 2;
            this.labelLinearStandstillRange.Tag = "Ax.StandstillRange?Configuration?PlainLabel";
            this.labelLinearStandstillRange.Text = "labelLinearStandstillRange";
            this.labelLinearStandstillRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbLinearTargetRange
            // 
            this.tbLinearTargetRange.AccessibleName = "acTbLinearTargetRange";
            this.tbLinearTargetRange.Location = new System.Drawing.Point(300, 13);
            this.tbLinearTargetRange.Name = "tbLinearTargetRange";
            this.tbLinearTargetRange.ShouldValidateValue = true;
            this.tbLinearTargetRange.Size = new System.Drawing.Size(180, 18);
            this.tbLinearTargetRange.TabIndex = 3;
            this.tbLinearTargetRange.Tag = "Ax.TargetRange?Configuration";
            this.tbLinearTargetRange.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // tbLinearStandstillRange
            // 
            this.tbLinearStandstillRange.AccessibleName = "acTbLinearStandstillRange";
            this.tbLinearStandstillRange.Location = new System.Drawing.Point(300, 173);
            this.tbLinearStandstillRange.Name = "tbLinearStandstillRange";
            this.tbLinearStandstillRange.ShouldValidateValue = true;
            this.tbLinearStandstillRange.Size = new System.Drawing.Size(180, 18);
            this.tbLinearStandstillRange.TabIndex = 5;
            this.tbLinearStandstillRange.Tag = "Ax.StandstillRange?Configuration";
            this.tbLinearStandstillRange.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelMonitoringTimeForTargetApproach
            // 
            this.labelMonitoringTimeForTargetApproach.AccessibleName = "acLabelMonitoringTimeForTargetApproach";
            this.labelMonitoringTimeForTargetApproach.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelMonitoringTimeForTargetApproach.Location = new System.Drawing.Point(18, 264);
            this.labelMonitoringTimeForTargetApproach.Name = "labelMonitoringTimeForTargetApproach";
            this.labelMonitoringTimeForTargetApproach.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelMonitoringTimeForTargetApproach.Size = new System.Drawing.Size(298, 18);
            this.labelMonitoringTimeForTargetApproach.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelMonitoringTimeForTargetApproach.TabIndex = 8;
            this.labelMonitoringTimeForTargetApproach.Tag = "Ax.MonTimeTargetAppr?Configuration?PlainLabel";
            this.labelMonitoringTimeForTargetApproach.Text = "labelMonitoringTimeForTargetApproach";
            this.labelMonitoringTimeForTargetApproach.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMaxAllowedForFollowingDistance
            // 
            this.labelMaxAllowedForFollowingDistance.AccessibleName = "acLabelMaxAllowedForFollowingDistance";
            this.labelMaxAllowedForFollowingDistance.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelMaxAllowedForFollowingDistance.Location = new System.Drawing.Point(18, 288);
            this.labelMaxAllowedForFollowingDistance.Name = "labelMaxAllowedForFollowingDistance";
            this.labelMaxAllowedForFollowingDistance.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelMaxAllowedForFollowingDistance.Size = new System.Drawing.Size(297, 18);
            this.labelMaxAllowedForFollowingDistance.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelMaxAllowedForFollowingDistance.TabIndex = 9;
            this.labelMaxAllowedForFollowingDistance.Tag = "Ax.MaxFollowingDist?Configuration?PlainLabel";
            this.labelMaxAllowedForFollowingDistance.Text = "labelMaxAllowedForFollowingDistance";
            this.labelMaxAllowedForFollowingDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbMonitoringTimeForTargetApproach
            // 
            this.tbMonitoringTimeForTargetApproach.AccessibleName = "acTbMonitoringTimeForTargetApproach";
            this.tbMonitoringTimeForTargetApproach.Location = new System.Drawing.Point(318, 264);
            this.tbMonitoringTimeForTargetApproach.Name = "tbMonitoringTimeForTargetApproach";
            this.tbMonitoringTimeForTargetApproach.ShouldValidateValue = true;
            this.tbMonitoringTimeForTargetApproach.Size = new System.Drawing.Size(180, 18);
            this.tbMonitoringTimeForTargetApproach.TabIndex = 10;
            this.tbMonitoringTimeForTargetApproach.Tag = "Ax.MonTimeTargetAppr?Configuration";
            this.tbMonitoringTimeForTargetApproach.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // tbMaxAllowedForFollowingDistance
            // 
            this.tbMaxAllowedForFollowingDistance.AccessibleName = "acTbMaxAllowedForFollowingDistance";
            this.tbMaxAllowedForFollowingDistance.Location = new System.Drawing.Point(318, 288);
            this.tbMaxAllowedForFollowingDistance.Name = "tbMaxAllowedForFollowingDistance";
            this.tbMaxAllowedForFollowingDistance.ShouldValidateValue = true;
            this.tbMaxAllowedForFollowingDistance.Size = new System.Drawing.Size(180, 18);
            this.tbMaxAllowedForFollowingDistance.TabIndex = 11;
            this.tbMaxAllowedForFollowingDistance.Tag = "Ax.MaxFollowingDist?Configuration";
            this.tbMaxAllowedForFollowingDistance.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // gcRadialAxisTarget
            // 
            this.gcRadialAxisTarget.AccessibleName = "acGcRadialAxisTarget";
            this.gcRadialAxisTarget.CanDrawFocusLine = false;
            this.gcRadialAxisTarget.DisabledImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisTarget.DisabledImage")));
            this.gcRadialAxisTarget.DownImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisTarget.DownImage")));
            this.gcRadialAxisTarget.Image = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisTarget.Image")));
            this.gcRadialAxisTarget.Location = new System.Drawing.Point(186, 0);
            this.gcRadialAxisTarget.Name = "gcRadialAxisTarget";
            this.gcRadialAxisTarget.NormalImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisTarget.NormalImage")));
            this.gcRadialAxisTarget.OverImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisTarget.OverImage")));
            this.gcRadialAxisTarget.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Disabled;
            this.gcRadialAxisTarget.Size = new System.Drawing.Size(272, 210);
            this.gcRadialAxisTarget.TabIndex = 14;
            this.gcRadialAxisTarget.UseVisualStyleBackColor = true;
            // 
            // labelRadialAxisTargeRange
            // 
            this.labelRadialAxisTargeRange.AccessibleName = "acLabelRadialAxisTargeRange";
            this.labelRadialAxisTargeRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelRadialAxisTargeRange.Location = new System.Drawing.Point(462, 66);
            this.labelRadialAxisTargeRange.Name = "labelRadialAxisTargeRange";
            this.labelRadialAxisTargeRange.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelRadialAxisTargeRange.Size = new System.Drawing.Size(180, 18);
            this.labelRadialAxisTargeRange.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelRadialAxisTargeRange.TabIndex = 16;
            this.labelRadialAxisTargeRange.Tag = "Ax.TargetRange?Configuration?PlainLabel";
            this.labelRadialAxisTargeRange.Text = "labelRadialAxisTargeRange";
            this.labelRadialAxisTargeRange.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelRadialAxisStillstandRange
            // 
            this.labelRadialAxisStillstandRange.AccessibleName = "acLabelRadialAxisStillstandRange";
            this.labelRadialAxisStillstandRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelRadialAxisStillstandRange.Location = new System.Drawing.Point(0, 78);
            this.labelRadialAxisStillstandRange.Name = "labelRadialAxisStillstandRange";
            this.labelRadialAxisStillstandRange.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelRadialAxisStillstandRange.Size = new System.Drawing.Size(180, 18);
            this.labelRadialAxisStillstandRange.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelRadialAxisStillstandRange.TabIndex = 17;
            this.labelRadialAxisStillstandRange.Tag = "Ax.StandstillRange?Configuration?PlainLabel";
            this.labelRadialAxisStillstandRange.Text = "labelRadialAxisStillstandRange";
            this.labelRadialAxisStillstandRange.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbRadialAxisTargetRange
            // 
            this.tbRadialAxisTargetRange.AccessibleName = "acTbRadialAxisTargetRange";
            this.tbRadialAxisTargetRange.Location = new System.Drawing.Point(462, 90);
            this.tbRadialAxisTargetRange.Name = "tbRadialAxisTargetRange";
            this.tbRadialAxisTargetRange.ShouldValidateValue = true;
            this.tbRadialAxisTargetRange.Size = new System.Drawing.Size(180, 18);
            this.tbRadialAxisTargetRange.TabIndex = 18;
            this.tbRadialAxisTargetRange.Tag = "Ax.TargetRange?Configuration";
            this.tbRadialAxisTargetRange.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // tbRadialStandstillRange
            // 
            this.tbRadialStandstillRange.AccessibleName = "acTbRadialStandstillRange";
            this.tbRadialStandstillRange.Location = new System.Drawing.Point(0, 102);
            this.tbRadialStandstillRange.Name = "tbRadialStandstillRange";
            this.tbRadialStandstillRange.ShouldValidateValue = true;
            this.tbRadialStandstillRange.Size = new System.Drawing.Size(180, 18);
            this.tbRadialStandstillRange.TabIndex = 19;
            this.tbRadialStandstillRange.Tag = "Ax.StandstillRange?Configuration";
            this.tbRadialStandstillRange.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.checkBoxMonitorTargetApproach);
            this.gbGroupBox.Controls.Add(this.tbMaxAllowedForFollowingDistance);
            this.gbGroupBox.Controls.Add(this.tbMonitoringTimeForTargetApproach);
            this.gbGroupBox.Controls.Add(this.labelMaxAllowedForFollowingDistance);
            this.gbGroupBox.Controls.Add(this.labelMonitoringTimeForTargetApproach);
            this.gbGroupBox.Controls.Add(this.groupBoxAxisLinear);
            this.gbGroupBox.Controls.Add(this.groupBoxAxisRotary);
            this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NoCaption;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = 0;
            this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(672, 318);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // checkBoxMonitorTargetApproach
            // 
            this.checkBoxMonitorTargetApproach.AccessibleName = "acCbMonitorTargetApproach";
            this.checkBoxMonitorTargetApproach.AreaRectangle = new System.Drawing.Rectangle(0, 0, 360, 21);
            this.checkBoxMonitorTargetApproach.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.checkBoxMonitorTargetApproach.Location = new System.Drawing.Point(318, 240);
            this.checkBoxMonitorTargetApproach.Name = "checkBoxMonitorTargetApproach";
            this.checkBoxMonitorTargetApproach.ReadOnly = false;
            this.checkBoxMonitorTargetApproach.Size = new System.Drawing.Size(342, 21);
            this.checkBoxMonitorTargetApproach.TabIndex = 24;
            this.checkBoxMonitorTargetApproach.Tag = "Ax.MonitorTargetAppr?Configuration";
            this.checkBoxMonitorTargetApproach.UseVisualStyleBackColor = true;
            // 
            // groupBoxAxisLinear
            // 
            this.groupBoxAxisLinear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.groupBoxAxisLinear.Controls.Add(this.labelTargetLinear);
            this.groupBoxAxisLinear.Controls.Add(this.gcLinearAxisTarget);
            this.groupBoxAxisLinear.Controls.Add(this.tbLinearTargetRange);
            this.groupBoxAxisLinear.Controls.Add(this.labelLinearTargeRange);
            this.groupBoxAxisLinear.Controls.Add(this.tbLinearStandstillRange);
            this.groupBoxAxisLinear.Controls.Add(this.labelLinearStandstillRange);
            this.groupBoxAxisLinear.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NoCaption;
            this.groupBoxAxisLinear.Location = new System.Drawing.Point(18, 24);
            this.groupBoxAxisLinear.Name = "groupBoxAxisLinear";
            this.groupBoxAxisLinear.Size = new System.Drawing.Size(642, 210);
            this.groupBoxAxisLinear.TabIndex = 22;
            this.groupBoxAxisLinear.TabStop = false;
            // 
            // labelTargetLinear
            // 
            this.labelTargetLinear.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelTargetLinear.Location = new System.Drawing.Point(228, 144);
            this.labelTargetLinear.Name = "labelTargetLinear";
            this.labelTargetLinear.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelTargetLinear.Size = new System.Drawing.Size(126, 18);
            this.labelTargetLinear.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelTargetLinear.TabIndex = 7;
            this.labelTargetLinear.Text = "labelTarget";
            this.labelTargetLinear.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBoxAxisRotary
            // 
            this.groupBoxAxisRotary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.groupBoxAxisRotary.Controls.Add(this.labelTargetRotary);
            this.groupBoxAxisRotary.Controls.Add(this.gcRadialAxisTarget);
            this.groupBoxAxisRotary.Controls.Add(this.labelRadialAxisTargeRange);
            this.groupBoxAxisRotary.Controls.Add(this.tbRadialAxisTargetRange);
            this.groupBoxAxisRotary.Controls.Add(this.labelRadialAxisStillstandRange);
            this.groupBoxAxisRotary.Controls.Add(this.tbRadialStandstillRange);
            this.groupBoxAxisRotary.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NoCaption;
            this.groupBoxAxisRotary.Location = new System.Drawing.Point(18, 24);
            this.groupBoxAxisRotary.Name = "groupBoxAxisRotary";
            this.groupBoxAxisRotary.Size = new System.Drawing.Size(642, 210);
            this.groupBoxAxisRotary.TabIndex = 23;
            this.groupBoxAxisRotary.TabStop = false;
            // 
            // labelTargetRotary
            // 
            this.labelTargetRotary.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelTargetRotary.Location = new System.Drawing.Point(444, 42);
            this.labelTargetRotary.Name = "labelTargetRotary";
            this.labelTargetRotary.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Left;
            this.labelTargetRotary.Size = new System.Drawing.Size(198, 18);
            this.labelTargetRotary.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.labelTargetRotary.TabIndex = 22;
            this.labelTargetRotary.Text = "labelTarget";
            // 
            // UCMonitors
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "UCMonitors";
            this.Size = new System.Drawing.Size(696, 342);
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearTargetRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearStandstillRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMonitoringTimeForTargetApproach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxAllowedForFollowingDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialAxisTargetRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialStandstillRange)).EndInit();
            this.gbGroupBox.ResumeLayout(false);
            this.groupBoxAxisLinear.ResumeLayout(false);
            this.groupBoxAxisRotary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private GraphicsContainer gcLinearAxisTarget;
        private Label labelLinearStandstillRange;
        private Label labelLinearTargeRange;
        private TextBox tbLinearTargetRange;
        private TextBox tbLinearStandstillRange;
        private TextBox tbMaxAllowedForFollowingDistance;
        private TextBox tbMonitoringTimeForTargetApproach;
        private Label labelMaxAllowedForFollowingDistance;
        private Label labelMonitoringTimeForTargetApproach;
        private GraphicsContainer gcRadialAxisTarget;
        private TextBox tbRadialStandstillRange;
        private TextBox tbRadialAxisTargetRange;
        private Label labelRadialAxisStillstandRange;
        private Label labelRadialAxisTargeRange;
        private GroupBox gbGroupBox;
        /// <summary>
        /// Both axis group boxes share location (18, 24) and size 642x210, so they overlap. Because
        /// they are internal, other code in the assembly can reach them.
        /// </summary>
        internal GroupBox groupBoxAxisLinear;
        internal GroupBox groupBoxAxisRotary;
        private Label labelTargetLinear;
        private CheckBox checkBoxMonitorTargetApproach;
        private Label labelTargetRotary;
    }
}
