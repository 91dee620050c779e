namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    partial class ucPositionLimits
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPositionLimits));
            this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.cbEnableSWLimits = new Siemens.Automation.UI.Controls.CheckBox();
            this.groupBoxAxisRotary = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelRadialSWLowerLimit = new Siemens.Automation.UI.Controls.Label();
            this.labelRadialSWUpperLimit = new Siemens.Automation.UI.Controls.Label();
            this.gcRadialAxisLimits = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.tbRadialSWLowerLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.tbRadialSWUpperLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.groupBoxAxisLinear = new Siemens.Automation.UI.Controls.GroupBox();
            this.graphicsContainerWarning = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.LabelIf1 = new Siemens.Automation.UI.Controls.Label();
            this.labelWarning1 = new Siemens.Automation.UI.Controls.Label();
            this.tbLinearSWLowerLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.labelLinearSWUpperLimit = new Siemens.Automation.UI.Controls.Label();
            this.labelLinearSWLowerLimit = new Siemens.Automation.UI.Controls.Label();
            this.gcLinearAxisLimits = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.tbLinearSWUpperLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.gbGroupBox.SuspendLayout();
            this.groupBoxAxisRotary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialSWLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialSWUpperLimit)).BeginInit();
            this.groupBoxAxisLinear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearSWLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearSWUpperLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.cbEnableSWLimits);
            this.gbGroupBox.Controls.Add(this.groupBoxAxisLinear);
            this.gbGroupBox.Controls.Add(this.groupBoxAxisRotary);
            this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Box;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = 0;
            this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(672, 348);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // cbEnableSWLimits
            // 
            this.cbEnableSWLimits.AccessibleName = "acCbEnableSWLimits";
            this.cbEnableSWLimits.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 15);
            this.cbEnableSWLimits.AutoSize = true;
            this.cbEnableSWLimits.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cbEnableSWLimits.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Auto;
            this.cbEnableSWLimits.Location = new System.Drawing.Point(18, 24);
            this.cbEnableSWLimits.Name = "cbEnableSWLimits";
            this.cbEnableSWLimits.ReadOnly = false;
            this.cbEnableSWLimits.Size = new System.Drawing.Size(15, 15);
            this.cbEnableSWLimits.TabIndex = 0;
            this.cbEnableSWLimits.Tag = "Ax.SWLimitEnable?Configuration";
            this.cbEnableSWLimits.UseVisualStyleBackColor = true;
            // 
            // groupBoxAxisRotary
            // 
            this.groupBoxAxisRotary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.groupBoxAxisRotary.Controls.Add(this.labelRadialSWLowerLimit);
            this.groupBoxAxisRotary.Controls.Add(this.labelRadialSWUpperLimit);
            this.groupBoxAxisRotary.Controls.Add(this.gcRadialAxisLimits);
            this.groupBoxAxisRotary.Controls.Add(this.tbRadialSWLowerLimit);
            this.groupBoxAxisRotary.Controls.Add(this.tbRadialSWUpperLimit);
            this.groupBoxAxisRotary.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Box;
            this.groupBoxAxisRotary.Location = new System.Drawing.Point(18, 48);
            this.groupBoxAxisRotary.Name = "groupBoxAxisRotary";
            this.groupBoxAxisRotary.Size = new System.Drawing.Size(642, 282);
            this.groupBoxAxisRotary.TabIndex = 21;
            this.groupBoxAxisRotary.TabStop = false;
            // 
            // labelRadialSWLowerLimit
            // 
            this.labelRadialSWLowerLimit.AccessibleName = "acLabelRadialSWLowerLimit";
            this.labelRadialSWLowerLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Auto;
            this.labelRadialSWLowerLimit.Location = new System.Drawing.Point(90, 234);
            this.labelRadialSWLowerLimit.Name = "labelRadialSWLowerLimit";
            this.labelRadialSWLowerLimit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.labelRadialSWLowerLimit.Size = new System.Drawing.Size(179, 18);
            this.labelRadialSWLowerLimit.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelRadialSWLowerLimit.TabIndex = 4;
            this.labelRadialSWLowerLimit.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            this.labelRadialSWLowerLimit.Text = "Softwareentschalter Anfang";
            this.labelRadialSWLowerLimit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelRadialSWUpperLimit
            // 
            this.labelRadialSWUpperLimit.AccessibleName = "acLabelRadialSWUpperLimit";
            this.labelRadialSWUpperLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Auto;
            this.labelRadialSWUpperLimit.Location = new System.Drawing.Point(330, 234);
            this.labelRadialSWUpperLimit.Name = "labelRadialSWUpperLimit";
            this.labelRadialSWUpperLimit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.labelRadialSWUpperLimit.Size = new System.Drawing.Size(180, 18);
            this.labelRadialSWUpperLimit.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelRadialSWUpperLimit.TabIndex = 5;
            this.labelRadialSWUpperLimit.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            this.labelRadialSWUpperLimit.Text = "Softwareendschalter Ende";
            this.labelRadialSWUpperLimit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // gcRadialAxisLimits
            // 
            this.gcRadialAxisLimits.AccessibleName = "acGcRadialAxisLimits";
            this.gcRadialAxisLimits.CanDrawFocusLine = false;
            this.gcRadialAxisLimits.DisabledImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisLimits.DisabledImage")));
            this.gcRadialAxisLimits.DownImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisLimits.DownImage")));
            this.gcRadialAxisLimits.Image = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisLimits.Image")));
            this.gcRadialAxisLimits.Location = new System.Drawing.Point(204, 0);
            this.gcRadialAxisLimits.Name = "gcRadialAxisLimits";
            this.gcRadialAxisLimits.NormalImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisLimits.NormalImage")));
            this.gcRadialAxisLimits.OverImage = ((System.Drawing.Image)(resources.GetObject("gcRadialAxisLimits.OverImage")));
            this.gcRadialAxisLimits.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Both;
            this.gcRadialAxisLimits.Size = new System.Drawing.Size(204, 228);
            this.gcRadialAxisLimits.TabIndex = 10;
            this.gcRadialAxisLimits.UseVisualStyleBackColor = true;
            // 
            // tbRadialSWLowerLimit
            // 
            this.tbRadialSWLowerLimit.AccessibleName = "acTbRadialSWLowerLimit";
            this.tbRadialSWLowerLimit.Location = new System.Drawing.Point(90, 258);
            this.tbRadialSWLowerLimit.Name = "tbRadialSWLowerLimit";
            this.tbRadialSWLowerLimit.ShouldValidateValue = true;
            this.tbRadialSWLowerLimit.Size = new System.Drawing.Size(180, 18);
            this.tbRadialSWLowerLimit.TabIndex = 6;
            this.tbRadialSWLowerLimit.Tag = "Ax.AxisLimitMin?Configuration";
            this.tbRadialSWLowerLimit.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // tbRadialSWUpperLimit
            // 
            this.tbRadialSWUpperLimit.AccessibleName = "acTbRadialSWUpperLimit";
            this.tbRadialSWUpperLimit.Location = new System.Drawing.Point(330, 258);
            this.tbRadialSWUpperLimit.Name = "tbRadialSWUpperLimit";
            this.tbRadialSWUpperLimit.ShouldValidateValue = true;
            this.tbRadialSWUpperLimit.Size = new System.Drawing.Size(180, 18);
            this.tbRadialSWUpperLimit.TabIndex = 7;
            this.tbRadialSWUpperLimit.Tag = "Ax.AxisLimitMax?Configuration";
            this.tbRadialSWUpperLimit.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // groupBoxAxisLinear
            // 
            this.groupBoxAxisLinear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.groupBoxAxisLinear.Controls.Add(this.graphicsContainerWarning);
            this.groupBoxAxisLinear.Controls.Add(this.LabelIf1);
            this.groupBoxAxisLinear.Controls.Add(this.labelWarning1);
            this.groupBoxAxisLinear.Controls.Add(this.tbLinearSWLowerLimit);
            this.groupBoxAxisLinear.Controls.Add(this.labelLinearSWUpperLimit);
            this.groupBoxAxisLinear.Controls.Add(this.labelLinearSWLowerLimit);
            this.groupBoxAxisLinear.Controls.Add(this.gcLinearAxisLimits);
            this.groupBoxAxisLinear.Controls.Add(this.tbLinearSWUpperLimit);
            this.groupBoxAxisLinear.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Box;
            this.groupBoxAxisLinear.Location = new System.Drawing.Point(18, 48);
            this.groupBoxAxisLinear.Name = "groupBoxAxisLinear";
            this.groupBoxAxisLinear.Size = new System.Drawing.Size(642, 282);
            this.groupBoxAxisLinear.TabIndex = 20;
            this.groupBoxAxisLinear.TabStop = false;
            // 
            // graphicsContainerWarning
            // 
            this.graphicsContainerWarning.Location = new System.Drawing.Point(6, 238);
            this.graphicsContainerWarning.Name = "graphicsContainerWarning";
            this.graphicsContainerWarning.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Both;
            this.graphicsContainerWarning.Size = new System.Drawing.Size(32, 32);
            this.graphicsContainerWarning.TabIndex = 25;
            this.graphicsContainerWarning.UseVisualStyleBackColor = true;
            // 
            // LabelIf1
            // 
            this.LabelIf1.AccessibleName = "acLabelIf1";
            this.LabelIf1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line0;
            this.LabelIf1.Location = new System.Drawing.Point(0, 0);
            this.LabelIf1.Name = "LabelIf1";
            this.LabelIf1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.LabelIf1.Size = new System.Drawing.Size(642, 18);
            this.LabelIf1.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.LabelIf1.TabIndex = 1;
            this.LabelIf1.Text = "labelIntro";
            this.LabelIf1.UseCompatibleTextRendering = true;
            // 
            // labelWarning1
            // 
            this.labelWarning1.AccessibleName = "acLabelWarning1";
            this.labelWarning1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line0;
            this.labelWarning1.Location = new System.Drawing.Point(42, 240);
            this.labelWarning1.Name = "labelWarning1";
            this.labelWarning1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.labelWarning1.Size = new System.Drawing.Size(598, 18);
            this.labelWarning1.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelWarning1.TabIndex = 24;
            this.labelWarning1.Text = "labelWarning";
            // 
            // tbLinearSWLowerLimit
            // 
            this.tbLinearSWLowerLimit.AccessibleName = "acTbLinearSWLowerLimit";
            this.tbLinearSWLowerLimit.Location = new System.Drawing.Point(66, 174);
            this.tbLinearSWLowerLimit.Name = "tbLinearSWLowerLimit";
            this.tbLinearSWLowerLimit.ShouldValidateValue = true;
            this.tbLinearSWLowerLimit.Size = new System.Drawing.Size(180, 18);
            this.tbLinearSWLowerLimit.TabIndex = 15;
            this.tbLinearSWLowerLimit.Tag = "Ax.AxisLimitMin?Configuration";
            this.tbLinearSWLowerLimit.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelLinearSWUpperLimit
            // 
            this.labelLinearSWUpperLimit.AccessibleName = "acLabelLinearSWUpperLimit";
            this.labelLinearSWUpperLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Auto;
            this.labelLinearSWUpperLimit.Location = new System.Drawing.Point(354, 150);
            this.labelLinearSWUpperLimit.Name = "labelLinearSWUpperLimit";
            this.labelLinearSWUpperLimit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.labelLinearSWUpperLimit.Size = new System.Drawing.Size(180, 18);
            this.labelLinearSWUpperLimit.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelLinearSWUpperLimit.TabIndex = 14;
            this.labelLinearSWUpperLimit.Tag = "Ax.AxisLimitMax?Configuration?PlainLabel";
            this.labelLinearSWUpperLimit.Text = "Softwareendschalter Ende";
            this.labelLinearSWUpperLimit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelLinearSWLowerLimit
            // 
            this.labelLinearSWLowerLimit.AccessibleName = "acLabelLinearSWLowerLimit";
            this.labelLinearSWLowerLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Auto;
            this.labelLinearSWLowerLimit.Location = new System.Drawing.Point(66, 150);
            this.labelLinearSWLowerLimit.Name = "labelLinearSWLowerLimit";
            this.labelLinearSWLowerLimit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Shared;
            this.labelLinearSWLowerLimit.Size = new System.Drawing.Size(180, 18);
            this.labelLinearSWLowerLimit.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelLinearSWLowerLimit.TabIndex = 13;
            this.labelLinearSWLowerLimit.Tag = "Ax.AxisLimitMin?Configuration?PlainLabel";
            this.labelLinearSWLowerLimit.Text = "Softwareentschalter Anfang";
            this.labelLinearSWLowerLimit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // gcLinearAxisLimits
            // 
            this.gcLinearAxisLimits.AccessibleName = "acGcLinearAxisLimits";
            this.gcLinearAxisLimits.CanDrawFocusLine = false;
            this.gcLinearAxisLimits.DisabledImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisLimits.DisabledImage")));
            this.gcLinearAxisLimits.DownImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisLimits.DownImage")));
            this.gcLinearAxisLimits.Image = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisLimits.Image")));
            this.gcLinearAxisLimits.Location = new System.Drawing.Point(66, 42);
            this.gcLinearAxisLimits.Name = "gcLinearAxisLimits";
            this.gcLinearAxisLimits.NormalImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisLimits.NormalImage")));
            this.gcLinearAxisLimits.OverImage = ((System.Drawing.Image)(resources.GetObject("gcLinearAxisLimits.OverImage")));
            this.gcLinearAxisLimits.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Both;
            this.gcLinearAxisLimits.Size = new System.Drawing.Size(467, 102);
            this.gcLinearAxisLimits.TabIndex = 2;
            this.gcLinearAxisLimits.UseVisualStyleBackColor = true;
            // 
            // tbLinearSWUpperLimit
            // 
            this.tbLinearSWUpperLimit.AccessibleName = "acTbLinearSWUpperLimit";
            this.tbLinearSWUpperLimit.Location = new System.Drawing.Point(354, 174);
            this.tbLinearSWUpperLimit.Name = "tbLinearSWUpperLimit";
            this.tbLinearSWUpperLimit.ShouldValidateValue = true;
            this.tbLinearSWUpperLimit.Size = new System.Drawing.Size(180, 18);
            this.tbLinearSWUpperLimit.TabIndex = 16;
            this.tbLinearSWUpperLimit.Tag = "Ax.AxisLimitMax?Configuration";
            this.tbLinearSWUpperLimit.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // ucPositionLimits
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "ucPositionLimits";
            this.Size = new System.Drawing.Size(696, 372);
            this.gbGroupBox.ResumeLayout(false);
            this.gbGroupBox.PerformLayout();
            this.groupBoxAxisRotary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialSWLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRadialSWUpperLimit)).EndInit();
            this.groupBoxAxisLinear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearSWLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLinearSWUpperLimit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox gbGroupBox;
        private Siemens.Automation.UI.Controls.CheckBox cbEnableSWLimits;
        private Siemens.Automation.UI.Controls.Label LabelIf1;
        private Siemens.Automation.UI.Controls.GraphicsContainer gcLinearAxisLimits;
        private Siemens.Automation.UI.Controls.GraphicsContainer gcRadialAxisLimits;
        private Siemens.Automation.UI.Controls.TextBox tbLinearSWUpperLimit;
        private Siemens.Automation.UI.Controls.TextBox tbLinearSWLowerLimit;
        private Siemens.Automation.UI.Controls.Label labelLinearSWUpperLimit;
        private Siemens.Automation.UI.Controls.Label labelLinearSWLowerLimit;
        internal Siemens.Automation.UI.Controls.GroupBox groupBoxAxisLinear;
        internal Siemens.Automation.UI.Controls.GroupBox groupBoxAxisRotary;
        private Siemens.Automation.UI.Controls.Label labelRadialSWLowerLimit;
        private Siemens.Automation.UI.Controls.Label labelRadialSWUpperLimit;
        private Siemens.Automation.UI.Controls.TextBox tbRadialSWUpperLimit;
        private Siemens.Automation.UI.Controls.TextBox tbRadialSWLowerLimit;
        private Siemens.Automation.UI.Controls.Label labelWarning1;
        private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainerWarning;
    }
}
