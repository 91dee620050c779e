namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    partial class UCDynamicsGeneral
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration.UCDynamicsGeneral));
            this.positionRasterGroupBox1 = new Siemens.Automation.UI.Controls.GroupBox();
            this.tbScanTime = new Siemens.Automation.UI.Controls.TextBox();
            this.labelScanTime = new Siemens.Automation.UI.Controls.Label();
            this.tbVelocityOverride = new Siemens.Automation.UI.Controls.TextBox();
            this.labelVelocityOverride = new Siemens.Automation.UI.Controls.Label();
            this.labelRampDownTime = new Siemens.Automation.UI.Controls.Label();
            this.tbRampDownTime = new Siemens.Automation.UI.Controls.TextBox();
            this.labelRampUpTime = new Siemens.Automation.UI.Controls.Label();
            this.tbRampUpTime = new Siemens.Automation.UI.Controls.TextBox();
            this.tbDeceleration = new Siemens.Automation.UI.Controls.TextBox();
            this.labelDeceleration = new Siemens.Automation.UI.Controls.Label();
            this.tbAcceleration = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAcceleration = new Siemens.Automation.UI.Controls.Label();
            this.labelHeadingAcceleration = new Siemens.Automation.UI.Controls.Label();
            this.tbActiveMaxVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.labelMaxVelocity = new Siemens.Automation.UI.Controls.Label();
            this.labelHeadingVelocity = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainer1 = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.positionRasterGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbScanTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVelocityOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRampDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDeceleration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAcceleration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbActiveMaxVelocity)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox1
            // 
            this.positionRasterGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.Controls.Add(this.tbScanTime);
            this.positionRasterGroupBox1.Controls.Add(this.labelScanTime);
            this.positionRasterGroupBox1.Controls.Add(this.tbVelocityOverride);
            this.positionRasterGroupBox1.Controls.Add(this.labelVelocityOverride);
            this.positionRasterGroupBox1.Controls.Add(this.labelRampDownTime);
            this.positionRasterGroupBox1.Controls.Add(this.tbRampDownTime);
            this.positionRasterGroupBox1.Controls.Add(this.labelRampUpTime);
            this.positionRasterGroupBox1.Controls.Add(this.tbRampUpTime);
            this.positionRasterGroupBox1.Controls.Add(this.tbDeceleration);
            this.positionRasterGroupBox1.Controls.Add(this.labelDeceleration);
            this.positionRasterGroupBox1.Controls.Add(this.tbAcceleration);
            this.positionRasterGroupBox1.Controls.Add(this.labelAcceleration);
            this.positionRasterGroupBox1.Controls.Add(this.labelHeadingAcceleration);
            this.positionRasterGroupBox1.Controls.Add(this.tbActiveMaxVelocity);
            this.positionRasterGroupBox1.Controls.Add(this.labelMaxVelocity);
            this.positionRasterGroupBox1.Controls.Add(this.labelHeadingVelocity);
            this.positionRasterGroupBox1.Controls.Add(this.graphicsContainer1);
            this.positionRasterGroupBox1.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.WithTopLine;
            this.positionRasterGroupBox1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox1.LineWeight = 0;
            this.positionRasterGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.positionRasterGroupBox1.Name = "positionRasterGroupBox1";
            this.positionRasterGroupBox1.Size = new System.Drawing.Size(672, 456);
            this.positionRasterGroupBox1.TabIndex = 0;
            this.positionRasterGroupBox1.TabStop = false;
            // 
            // tbScanTime
            // 
            this.tbScanTime.AccessibleName = "acTbScanTime";
            this.tbScanTime.Location = new System.Drawing.Point(402, 402);
            this.tbScanTime.Name = "tbScanTime";
            this.tbScanTime.ShouldValidateValue = true;
            this.tbScanTime.Size = new System.Drawing.Size(180, 18);
            this.tbScanTime.TabIndex = 24;
            this.tbScanTime.Tag = "Ax.Sample_T?Configuration";
            this.tbScanTime.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelScanTime
            // 
            this.labelScanTime.AccessibleName = "acLabelScanTime";
            this.labelScanTime.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelScanTime.Location = new System.Drawing.Point(402, 378);
            this.labelScanTime.Name = "labelScanTime";
            this.labelScanTime.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelScanTime.Size = new System.Drawing.Size(258, 18);
            this.labelScanTime.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelScanTime.TabIndex = 23;
            this.labelScanTime.Tag = "Ax.Sample_T?Configuration?PlainLabel";
            this.labelScanTime.Text = "lscantime";
            this.labelScanTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbVelocityOverride
            // 
            this.tbVelocityOverride.AccessibleName = "acTbVelocityOverride";
            this.tbVelocityOverride.Location = new System.Drawing.Point(402, 138);
            this.tbVelocityOverride.Name = "tbVelocityOverride";
            this.tbVelocityOverride.ShouldValidateValue = true;
            this.tbVelocityOverride.Size = new System.Drawing.Size(180, 18);
            this.tbVelocityOverride.TabIndex = 7;
            this.tbVelocityOverride.Tag = "Ax.Override?Configuration";
            this.tbVelocityOverride.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelVelocityOverride
            // 
            this.labelVelocityOverride.AccessibleName = "acLabelVelocityOverride";
            this.labelVelocityOverride.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelVelocityOverride.Location = new System.Drawing.Point(402, 114);
            this.labelVelocityOverride.Name = "labelVelocityOverride";
            this.labelVelocityOverride.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelVelocityOverride.Size = new System.Drawing.Size(258, 18);
            this.labelVelocityOverride.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelVelocityOverride.TabIndex = 6;
            this.labelVelocityOverride.Tag = "Ax.Override?Configuration?PlainLabel";
            this.labelVelocityOverride.Text = "labelVelocityOverride";
            this.labelVelocityOverride.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelRampDownTime
            // 
            this.labelRampDownTime.AccessibleName = "acLabelRampDownTime";
            this.labelRampDownTime.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelRampDownTime.Location = new System.Drawing.Point(228, 426);
            this.labelRampDownTime.Name = "labelRampDownTime";
            this.labelRampDownTime.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelRampDownTime.Size = new System.Drawing.Size(166, 18);
            this.labelRampDownTime.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelRampDownTime.TabIndex = 22;
            this.labelRampDownTime.Tag = "RampDownTime?Configuration?PlainLabel";
            this.labelRampDownTime.Text = "labelRampDownTime";
            // 
            // tbRampDownTime
            // 
            this.tbRampDownTime.AccessibleName = "acTbRampDownTime";
            this.tbRampDownTime.Location = new System.Drawing.Point(228, 402);
            this.tbRampDownTime.Name = "tbRampDownTime";
            this.tbRampDownTime.ShouldValidateValue = true;
            this.tbRampDownTime.Size = new System.Drawing.Size(102, 18);
            this.tbRampDownTime.TabIndex = 20;
            this.tbRampDownTime.Tag = "RampDownTime?Configuration";
            this.tbRampDownTime.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelRampUpTime
            // 
            this.labelRampUpTime.AccessibleName = "acLabelRampUpTime";
            this.labelRampUpTime.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelRampUpTime.Location = new System.Drawing.Point(66, 426);
            this.labelRampUpTime.Name = "labelRampUpTime";
            this.labelRampUpTime.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelRampUpTime.Size = new System.Drawing.Size(156, 18);
            this.labelRampUpTime.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelRampUpTime.TabIndex = 19;
            this.labelRampUpTime.Tag = "RampUpTime?Configuration?PlainLabel";
            this.labelRampUpTime.Text = "labelRampUpTime";
            // 
            // tbRampUpTime
            // 
            this.tbRampUpTime.AccessibleName = "acTbRampUpTime";
            this.tbRampUpTime.Location = new System.Drawing.Point(66, 402);
            this.tbRampUpTime.Name = "tbRampUpTime";
            this.tbRampUpTime.ShouldValidateValue = true;
            this.tbRampUpTime.Size = new System.Drawing.Size(102, 18);
            this.tbRampUpTime.TabIndex = 17;
            this.tbRampUpTime.Tag = "RampUpTime?Configuration";
            this.tbRampUpTime.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // tbDeceleration
            // 
            this.tbDeceleration.AccessibleName = "acTbDeceleration";
            this.tbDeceleration.Location = new System.Drawing.Point(402, 336);
            this.tbDeceleration.Name = "tbDeceleration";
            this.tbDeceleration.ShouldValidateValue = true;
            this.tbDeceleration.Size = new System.Drawing.Size(180, 18);
            this.tbDeceleration.TabIndex = 15;
            this.tbDeceleration.Tag = "Ax.MaxDeceleration?Configuration";
            this.tbDeceleration.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelDeceleration
            // 
            this.labelDeceleration.AccessibleName = "acLabelDeceleration";
            this.labelDeceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelDeceleration.Location = new System.Drawing.Point(402, 312);
            this.labelDeceleration.Name = "labelDeceleration";
            this.labelDeceleration.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelDeceleration.Size = new System.Drawing.Size(258, 18);
            this.labelDeceleration.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelDeceleration.TabIndex = 14;
            this.labelDeceleration.Tag = "Ax.MaxDeceleration?Configuration?PlainLabel";
            this.labelDeceleration.Text = "labelDeceleration";
            this.labelDeceleration.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbAcceleration
            // 
            this.tbAcceleration.AccessibleName = "acTbAcceleration";
            this.tbAcceleration.Location = new System.Drawing.Point(402, 264);
            this.tbAcceleration.Name = "tbAcceleration";
            this.tbAcceleration.ShouldValidateValue = true;
            this.tbAcceleration.Size = new System.Drawing.Size(180, 18);
            this.tbAcceleration.TabIndex = 12;
            this.tbAcceleration.Tag = "Ax.MaxAcceleration?Configuration";
            this.tbAcceleration.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelAcceleration
            // 
            this.labelAcceleration.AccessibleName = "acLabelAcceleration";
            this.labelAcceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelAcceleration.Location = new System.Drawing.Point(402, 240);
            this.labelAcceleration.Name = "labelAcceleration";
            this.labelAcceleration.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelAcceleration.Size = new System.Drawing.Size(258, 18);
            this.labelAcceleration.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelAcceleration.TabIndex = 11;
            this.labelAcceleration.Tag = "Ax.MaxAcceleration?Configuration?PlainLabel";
            this.labelAcceleration.Text = "labelAcceleration";
            this.labelAcceleration.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelHeadingAcceleration
            // 
            this.labelHeadingAcceleration.AccessibleName = "acLabelHeadingAcceleration";
            this.labelHeadingAcceleration.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelHeadingAcceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelHeadingAcceleration.Location = new System.Drawing.Point(18, 222);
            this.labelHeadingAcceleration.Name = "labelHeadingAcceleration";
            this.labelHeadingAcceleration.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelHeadingAcceleration.Size = new System.Drawing.Size(278, 18);
            this.labelHeadingAcceleration.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelHeadingAcceleration.TabIndex = 9;
            this.labelHeadingAcceleration.Text = "labelHeadingAcceleration";
            // 
            // tbActiveMaxVelocity
            // 
            this.tbActiveMaxVelocity.AccessibleName = "acTbActiveMaxVelocity";
            this.tbActiveMaxVelocity.Location = new System.Drawing.Point(402, 66);
            this.tbActiveMaxVelocity.Name = "tbActiveMaxVelocity";
            this.tbActiveMaxVelocity.ShouldValidateValue = true;
            this.tbActiveMaxVelocity.Size = new System.Drawing.Size(180, 18);
            this.tbActiveMaxVelocity.TabIndex = 4;
            this.tbActiveMaxVelocity.Tag = "Ax.MaxVelocity?Configuration";
            this.tbActiveMaxVelocity.Text = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelMaxVelocity
            // 
            this.labelMaxVelocity.AccessibleName = "acLabelMaxVelocity";
            this.labelMaxVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelMaxVelocity.Location = new System.Drawing.Point(402, 42);
            this.labelMaxVelocity.Name = "labelMaxVelocity";
            this.labelMaxVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelMaxVelocity.Size = new System.Drawing.Size(258, 18);
            this.labelMaxVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelMaxVelocity.TabIndex = 3;
            this.labelMaxVelocity.Tag = "Ax.MaxVelocity?Configuration?PlainLabel";
            this.labelMaxVelocity.Text = "labelMaxVelocity";
            this.labelMaxVelocity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelHeadingVelocity
            // 
            this.labelHeadingVelocity.AccessibleName = "acLabelHeadingVelocity";
            this.labelHeadingVelocity.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelHeadingVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelHeadingVelocity.Location = new System.Drawing.Point(18, 24);
            this.labelHeadingVelocity.Name = "labelHeadingVelocity";
            this.labelHeadingVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Input;
            this.labelHeadingVelocity.Size = new System.Drawing.Size(281, 18);
            this.labelHeadingVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.LabelNormal;
            this.labelHeadingVelocity.TabIndex = 1;
            this.labelHeadingVelocity.Text = "labelHeadingVelocity";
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
            this.graphicsContainer1.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Fixed;
            this.graphicsContainer1.Size = new System.Drawing.Size(378, 354);
            this.graphicsContainer1.TabIndex = 26;
            this.graphicsContainer1.UseVisualStyleBackColor = true;
            // 
            // UCDynamicsGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox1);
            this.Name = "UCDynamicsGeneral";
            this.Size = new System.Drawing.Size(696, 480);
            this.positionRasterGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbScanTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVelocityOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRampDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDeceleration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAcceleration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbActiveMaxVelocity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Siemens.Automation.UI.Controls.GroupBox positionRasterGroupBox1;
        private Siemens.Automation.UI.Controls.Label labelHeadingVelocity;
        private Siemens.Automation.UI.Controls.Label labelMaxVelocity;
        private Siemens.Automation.UI.Controls.TextBox tbActiveMaxVelocity;
        private Siemens.Automation.UI.Controls.Label labelHeadingAcceleration;
        private Siemens.Automation.UI.Controls.Label labelAcceleration;
        private Siemens.Automation.UI.Controls.TextBox tbAcceleration;
        private Siemens.Automation.UI.Controls.Label labelDeceleration;
        private Siemens.Automation.UI.Controls.TextBox tbDeceleration;
        private Siemens.Automation.UI.Controls.TextBox tbRampUpTime;
        private Siemens.Automation.UI.Controls.Label labelRampUpTime;
        private Siemens.Automation.UI.Controls.TextBox tbRampDownTime;
        private Siemens.Automation.UI.Controls.Label labelRampDownTime;
        private Siemens.Automation.UI.Controls.Label labelVelocityOverride;
        private Siemens.Automation.UI.Controls.TextBox tbVelocityOverride;
        private Siemens.Automation.UI.Controls.Label labelScanTime;
        private Siemens.Automation.UI.Controls.TextBox tbScanTime;
        private Siemens.Automation.UI.Controls.GraphicsContainer graphicsContainer1;
    }
}
