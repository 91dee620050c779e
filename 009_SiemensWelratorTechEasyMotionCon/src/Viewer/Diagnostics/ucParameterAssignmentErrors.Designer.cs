namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
    partial class ucParameterAssignmentErrors
    {
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ErrorsWithSoftStop = new Siemens.Automation.UI.Controls.GroupBox();
            this.ErrorsWithHardStop = new Siemens.Automation.UI.Controls.GroupBox();
            this.Err_StepsPerRev = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_DisplacementPerRev = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MaxVelRotaryAxis = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_NumberRevs = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_EncoderRange = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_PolarityEncoder = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_AxisLength = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_PolarityDrive = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_DriveInputAtMaxVel = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_DriveInputAt100 = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_EmergencyDec = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MaxFollowingDist = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_StandstillRange = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_TargetRange = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MonTimeTargetAppr = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MaxDeceleration = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MaxAcceleration = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_AxisLimit = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.Err_MaxVelocity = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.ErrorsWithSoftStop.SuspendLayout();
            this.ErrorsWithHardStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorsWithSoftStop
            // 
            this.ErrorsWithSoftStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ErrorsWithSoftStop.Controls.Add(this.Err_DriveInputAt100);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_EmergencyDec);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_MaxFollowingDist);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_StandstillRange);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_TargetRange);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_MonTimeTargetAppr);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_MaxDeceleration);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_MaxAcceleration);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_AxisLimit);
            this.ErrorsWithSoftStop.Controls.Add(this.Err_MaxVelocity);
            this.ErrorsWithSoftStop.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.BoxStyle;
            this.ErrorsWithSoftStop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ErrorsWithSoftStop.LineWeight = 0;
            this.ErrorsWithSoftStop.Location = new System.Drawing.Point(12, 12);
            this.ErrorsWithSoftStop.Name = "ErrorsWithSoftStop";
            this.ErrorsWithSoftStop.Size = new System.Drawing.Size(372, 264);
            this.ErrorsWithSoftStop.TabIndex = 2;
            this.ErrorsWithSoftStop.TabStop = false;
            // 
            // ErrorsWithHardStop
            // 
            this.ErrorsWithHardStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ErrorsWithHardStop.Controls.Add(this.Err_StepsPerRev);
            this.ErrorsWithHardStop.Controls.Add(this.Err_DisplacementPerRev);
            this.ErrorsWithHardStop.Controls.Add(this.Err_MaxVelRotaryAxis);
            this.ErrorsWithHardStop.Controls.Add(this.Err_NumberRevs);
            this.ErrorsWithHardStop.Controls.Add(this.Err_EncoderRange);
            this.ErrorsWithHardStop.Controls.Add(this.Err_PolarityEncoder);
            this.ErrorsWithHardStop.Controls.Add(this.Err_AxisLength);
            this.ErrorsWithHardStop.Controls.Add(this.Err_PolarityDrive);
            this.ErrorsWithHardStop.Controls.Add(this.Err_DriveInputAtMaxVel);
            this.ErrorsWithHardStop.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.BoxStyle;
            this.ErrorsWithHardStop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ErrorsWithHardStop.LineWeight = 0;
            this.ErrorsWithHardStop.Location = new System.Drawing.Point(384, 12);
            this.ErrorsWithHardStop.Name = "ErrorsWithHardStop";
            this.ErrorsWithHardStop.Size = new System.Drawing.Size(360, 264);
            this.ErrorsWithHardStop.TabIndex = 3;
            this.ErrorsWithHardStop.TabStop = false;
            // 
            // Err_StepsPerRev
            // 
            this.Err_StepsPerRev.Enabled = false;
            this.Err_StepsPerRev.iState = ((short)(0));
            this.Err_StepsPerRev.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_StepsPerRev.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_StepsPerRev.Location = new System.Drawing.Point(12, 18);
            this.Err_StepsPerRev.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_StepsPerRev.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_StepsPerRev.MultiLanguageText = null;
            this.Err_StepsPerRev.Name = "Err_StepsPerRev";
            this.Err_StepsPerRev.ScrollBarCustomizer = null;
            this.Err_StepsPerRev.Size = new System.Drawing.Size(336, 18);
            this.Err_StepsPerRev.TabIndex = 0;
            this.Err_StepsPerRev.TabStop = false;
            this.Err_StepsPerRev.Tag = "Ax.Config.Err_StepsPerRev?Configuration";
            this.Err_StepsPerRev.ToolTipRequired = true;
            this.Err_StepsPerRev.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_DisplacementPerRev
            // 
            this.Err_DisplacementPerRev.Enabled = false;
            this.Err_DisplacementPerRev.iState = ((short)(0));
            this.Err_DisplacementPerRev.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_DisplacementPerRev.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_DisplacementPerRev.Location = new System.Drawing.Point(12, 42);
            this.Err_DisplacementPerRev.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_DisplacementPerRev.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_DisplacementPerRev.MultiLanguageText = null;
            this.Err_DisplacementPerRev.Name = "Err_DisplacementPerRev";
            this.Err_DisplacementPerRev.ScrollBarCustomizer = null;
            this.Err_DisplacementPerRev.Size = new System.Drawing.Size(336, 18);
            this.Err_DisplacementPerRev.TabIndex = 0;
            this.Err_DisplacementPerRev.TabStop = false;
            this.Err_DisplacementPerRev.Tag = "Ax.Config.Err_DisplacementPerRev?Configuration";
            this.Err_DisplacementPerRev.ToolTipRequired = true;
            this.Err_DisplacementPerRev.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MaxVelRotaryAxis
            // 
            this.Err_MaxVelRotaryAxis.Enabled = false;
            this.Err_MaxVelRotaryAxis.iState = ((short)(0));
            this.Err_MaxVelRotaryAxis.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.Err_MaxVelRotaryAxis.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MaxVelRotaryAxis.Location = new System.Drawing.Point(12, 210);
            this.Err_MaxVelRotaryAxis.MaximumSize = new System.Drawing.Size(32767, 30);
            this.Err_MaxVelRotaryAxis.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MaxVelRotaryAxis.MultiLanguageText = null;
            this.Err_MaxVelRotaryAxis.Name = "Err_MaxVelRotaryAxis";
            this.Err_MaxVelRotaryAxis.ScrollBarCustomizer = null;
            this.Err_MaxVelRotaryAxis.Size = new System.Drawing.Size(336, 30);
            this.Err_MaxVelRotaryAxis.TabIndex = 0;
            this.Err_MaxVelRotaryAxis.TabStop = false;
            this.Err_MaxVelRotaryAxis.Tag = "Ax.Config.Err_MaxVelRotaryAxis?Configuration";
            this.Err_MaxVelRotaryAxis.ToolTipRequired = true;
            this.Err_MaxVelRotaryAxis.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_NumberRevs
            // 
            this.Err_NumberRevs.Enabled = false;
            this.Err_NumberRevs.iState = ((short)(0));
            this.Err_NumberRevs.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_NumberRevs.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_NumberRevs.Location = new System.Drawing.Point(12, 66);
            this.Err_NumberRevs.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_NumberRevs.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_NumberRevs.MultiLanguageText = null;
            this.Err_NumberRevs.Name = "Err_NumberRevs";
            this.Err_NumberRevs.ScrollBarCustomizer = null;
            this.Err_NumberRevs.Size = new System.Drawing.Size(336, 18);
            this.Err_NumberRevs.TabIndex = 0;
            this.Err_NumberRevs.TabStop = false;
            this.Err_NumberRevs.Tag = "Ax.Config.Err_NumberRevs?Configuration";
            this.Err_NumberRevs.ToolTipRequired = true;
            this.Err_NumberRevs.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_EncoderRange
            // 
            this.Err_EncoderRange.Enabled = false;
            this.Err_EncoderRange.iState = ((short)(0));
            this.Err_EncoderRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_EncoderRange.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_EncoderRange.Location = new System.Drawing.Point(12, 186);
            this.Err_EncoderRange.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_EncoderRange.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_EncoderRange.MultiLanguageText = null;
            this.Err_EncoderRange.Name = "Err_EncoderRange";
            this.Err_EncoderRange.ScrollBarCustomizer = null;
            this.Err_EncoderRange.Size = new System.Drawing.Size(336, 18);
            this.Err_EncoderRange.TabIndex = 0;
            this.Err_EncoderRange.TabStop = false;
            this.Err_EncoderRange.Tag = "Ax.Config.Err_EncoderRange?Configuration";
            this.Err_EncoderRange.ToolTipRequired = true;
            this.Err_EncoderRange.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_PolarityEncoder
            // 
            this.Err_PolarityEncoder.Enabled = false;
            this.Err_PolarityEncoder.iState = ((short)(0));
            this.Err_PolarityEncoder.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_PolarityEncoder.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_PolarityEncoder.Location = new System.Drawing.Point(12, 90);
            this.Err_PolarityEncoder.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_PolarityEncoder.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_PolarityEncoder.MultiLanguageText = null;
            this.Err_PolarityEncoder.Name = "Err_PolarityEncoder";
            this.Err_PolarityEncoder.ScrollBarCustomizer = null;
            this.Err_PolarityEncoder.Size = new System.Drawing.Size(336, 18);
            this.Err_PolarityEncoder.TabIndex = 0;
            this.Err_PolarityEncoder.TabStop = false;
            this.Err_PolarityEncoder.Tag = "Ax.Config.Err_PolarityEncoder?Configuration";
            this.Err_PolarityEncoder.ToolTipRequired = true;
            this.Err_PolarityEncoder.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_AxisLength
            // 
            this.Err_AxisLength.Enabled = false;
            this.Err_AxisLength.iState = ((short)(0));
            this.Err_AxisLength.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_AxisLength.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_AxisLength.Location = new System.Drawing.Point(12, 162);
            this.Err_AxisLength.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_AxisLength.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_AxisLength.MultiLanguageText = null;
            this.Err_AxisLength.Name = "Err_AxisLength";
            this.Err_AxisLength.ScrollBarCustomizer = null;
            this.Err_AxisLength.Size = new System.Drawing.Size(336, 18);
            this.Err_AxisLength.TabIndex = 0;
            this.Err_AxisLength.TabStop = false;
            this.Err_AxisLength.Tag = "Ax.Config.Err_AxisLength?Configuration";
            this.Err_AxisLength.ToolTipRequired = true;
            this.Err_AxisLength.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_PolarityDrive
            // 
            this.Err_PolarityDrive.Enabled = false;
            this.Err_PolarityDrive.iState = ((short)(0));
            this.Err_PolarityDrive.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_PolarityDrive.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_PolarityDrive.Location = new System.Drawing.Point(12, 114);
            this.Err_PolarityDrive.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_PolarityDrive.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_PolarityDrive.MultiLanguageText = null;
            this.Err_PolarityDrive.Name = "Err_PolarityDrive";
            this.Err_PolarityDrive.ScrollBarCustomizer = null;
            this.Err_PolarityDrive.Size = new System.Drawing.Size(336, 18);
            this.Err_PolarityDrive.TabIndex = 0;
            this.Err_PolarityDrive.TabStop = false;
            this.Err_PolarityDrive.Tag = "Ax.Config.Err_PolarityDrive?Configuration";
            this.Err_PolarityDrive.ToolTipRequired = true;
            this.Err_PolarityDrive.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_DriveInputAtMaxVel
            // 
            this.Err_DriveInputAtMaxVel.Enabled = false;
            this.Err_DriveInputAtMaxVel.iState = ((short)(0));
            this.Err_DriveInputAtMaxVel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_DriveInputAtMaxVel.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_DriveInputAtMaxVel.Location = new System.Drawing.Point(12, 138);
            this.Err_DriveInputAtMaxVel.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_DriveInputAtMaxVel.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_DriveInputAtMaxVel.MultiLanguageText = null;
            this.Err_DriveInputAtMaxVel.Name = "Err_DriveInputAtMaxVel";
            this.Err_DriveInputAtMaxVel.ScrollBarCustomizer = null;
            this.Err_DriveInputAtMaxVel.Size = new System.Drawing.Size(336, 18);
            this.Err_DriveInputAtMaxVel.TabIndex = 0;
            this.Err_DriveInputAtMaxVel.TabStop = false;
            this.Err_DriveInputAtMaxVel.Tag = "Ax.Config.Err_DriveInputAtMaxVel?Configuration";
            this.Err_DriveInputAtMaxVel.ToolTipRequired = true;
            this.Err_DriveInputAtMaxVel.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_DriveInputAt100
            // 
            this.Err_DriveInputAt100.Enabled = false;
            this.Err_DriveInputAt100.iState = ((short)(0));
            this.Err_DriveInputAt100.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_DriveInputAt100.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_DriveInputAt100.Location = new System.Drawing.Point(12, 234);
            this.Err_DriveInputAt100.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_DriveInputAt100.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_DriveInputAt100.MultiLanguageText = null;
            this.Err_DriveInputAt100.Name = "Err_DriveInputAt100";
            this.Err_DriveInputAt100.ScrollBarCustomizer = null;
            this.Err_DriveInputAt100.Size = new System.Drawing.Size(360, 18);
            this.Err_DriveInputAt100.TabIndex = 0;
            this.Err_DriveInputAt100.TabStop = false;
            this.Err_DriveInputAt100.Tag = "Ax.Config.Err_DriveInputAt100?Configuration";
            this.Err_DriveInputAt100.ToolTipRequired = true;
            this.Err_DriveInputAt100.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_EmergencyDec
            // 
            this.Err_EmergencyDec.Enabled = false;
            this.Err_EmergencyDec.iState = ((short)(0));
            this.Err_EmergencyDec.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_EmergencyDec.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_EmergencyDec.Location = new System.Drawing.Point(12, 210);
            this.Err_EmergencyDec.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_EmergencyDec.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_EmergencyDec.MultiLanguageText = null;
            this.Err_EmergencyDec.Name = "Err_EmergencyDec";
            this.Err_EmergencyDec.ScrollBarCustomizer = null;
            this.Err_EmergencyDec.Size = new System.Drawing.Size(360, 18);
            this.Err_EmergencyDec.TabIndex = 0;
            this.Err_EmergencyDec.TabStop = false;
            this.Err_EmergencyDec.Tag = "Ax.Config.Err_EmergencyDec?Configuration";
            this.Err_EmergencyDec.ToolTipRequired = true;
            this.Err_EmergencyDec.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MaxFollowingDist
            // 
            this.Err_MaxFollowingDist.Enabled = false;
            this.Err_MaxFollowingDist.iState = ((short)(0));
            this.Err_MaxFollowingDist.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_MaxFollowingDist.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MaxFollowingDist.Location = new System.Drawing.Point(12, 186);
            this.Err_MaxFollowingDist.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_MaxFollowingDist.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MaxFollowingDist.MultiLanguageText = null;
            this.Err_MaxFollowingDist.Name = "Err_MaxFollowingDist";
            this.Err_MaxFollowingDist.ScrollBarCustomizer = null;
            this.Err_MaxFollowingDist.Size = new System.Drawing.Size(360, 18);
            this.Err_MaxFollowingDist.TabIndex = 0;
            this.Err_MaxFollowingDist.TabStop = false;
            this.Err_MaxFollowingDist.Tag = "Ax.Config.Err_MaxFollowingDist?Configuration";
            this.Err_MaxFollowingDist.ToolTipRequired = true;
            this.Err_MaxFollowingDist.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_StandstillRange
            // 
            this.Err_StandstillRange.Enabled = false;
            this.Err_StandstillRange.iState = ((short)(0));
            this.Err_StandstillRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_StandstillRange.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_StandstillRange.Location = new System.Drawing.Point(12, 162);
            this.Err_StandstillRange.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_StandstillRange.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_StandstillRange.MultiLanguageText = null;
            this.Err_StandstillRange.Name = "Err_StandstillRange";
            this.Err_StandstillRange.ScrollBarCustomizer = null;
            this.Err_StandstillRange.Size = new System.Drawing.Size(360, 18);
            this.Err_StandstillRange.TabIndex = 0;
            this.Err_StandstillRange.TabStop = false;
            this.Err_StandstillRange.Tag = "Ax.Config.Err_StandstillRange?Configuration";
            this.Err_StandstillRange.ToolTipRequired = true;
            this.Err_StandstillRange.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_TargetRange
            // 
            this.Err_TargetRange.Enabled = false;
            this.Err_TargetRange.iState = ((short)(0));
            this.Err_TargetRange.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_TargetRange.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_TargetRange.Location = new System.Drawing.Point(12, 138);
            this.Err_TargetRange.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_TargetRange.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_TargetRange.MultiLanguageText = null;
            this.Err_TargetRange.Name = "Err_TargetRange";
            this.Err_TargetRange.ScrollBarCustomizer = null;
            this.Err_TargetRange.Size = new System.Drawing.Size(360, 18);
            this.Err_TargetRange.TabIndex = 0;
            this.Err_TargetRange.TabStop = false;
            this.Err_TargetRange.Tag = "Ax.Config.Err_TargetRange?Configuration";
            this.Err_TargetRange.ToolTipRequired = true;
            this.Err_TargetRange.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MonTimeTargetAppr
            // 
            this.Err_MonTimeTargetAppr.Enabled = false;
            this.Err_MonTimeTargetAppr.iState = ((short)(0));
            this.Err_MonTimeTargetAppr.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_MonTimeTargetAppr.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MonTimeTargetAppr.Location = new System.Drawing.Point(12, 114);
            this.Err_MonTimeTargetAppr.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_MonTimeTargetAppr.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MonTimeTargetAppr.MultiLanguageText = null;
            this.Err_MonTimeTargetAppr.Name = "Err_MonTimeTargetAppr";
            this.Err_MonTimeTargetAppr.ScrollBarCustomizer = null;
            this.Err_MonTimeTargetAppr.Size = new System.Drawing.Size(360, 18);
            this.Err_MonTimeTargetAppr.TabIndex = 0;
            this.Err_MonTimeTargetAppr.TabStop = false;
            this.Err_MonTimeTargetAppr.Tag = "Ax.Config.Err_MonTimeTargetAppr?Configuration";
            this.Err_MonTimeTargetAppr.ToolTipRequired = true;
            this.Err_MonTimeTargetAppr.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MaxDeceleration
            // 
            this.Err_MaxDeceleration.Enabled = false;
            this.Err_MaxDeceleration.iState = ((short)(0));
            this.Err_MaxDeceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_MaxDeceleration.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MaxDeceleration.Location = new System.Drawing.Point(12, 90);
            this.Err_MaxDeceleration.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_MaxDeceleration.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MaxDeceleration.MultiLanguageText = null;
            this.Err_MaxDeceleration.Name = "Err_MaxDeceleration";
            this.Err_MaxDeceleration.ScrollBarCustomizer = null;
            this.Err_MaxDeceleration.Size = new System.Drawing.Size(360, 18);
            this.Err_MaxDeceleration.TabIndex = 0;
            this.Err_MaxDeceleration.TabStop = false;
            this.Err_MaxDeceleration.Tag = "Ax.Config.Err_MaxDeceleration?Configuration";
            this.Err_MaxDeceleration.ToolTipRequired = true;
            this.Err_MaxDeceleration.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MaxAcceleration
            // 
            this.Err_MaxAcceleration.Enabled = false;
            this.Err_MaxAcceleration.iState = ((short)(0));
            this.Err_MaxAcceleration.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_MaxAcceleration.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MaxAcceleration.Location = new System.Drawing.Point(12, 66);
            this.Err_MaxAcceleration.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_MaxAcceleration.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MaxAcceleration.MultiLanguageText = null;
            this.Err_MaxAcceleration.Name = "Err_MaxAcceleration";
            this.Err_MaxAcceleration.ScrollBarCustomizer = null;
            this.Err_MaxAcceleration.Size = new System.Drawing.Size(360, 18);
            this.Err_MaxAcceleration.TabIndex = 0;
            this.Err_MaxAcceleration.TabStop = false;
            this.Err_MaxAcceleration.Tag = "Ax.Config.Err_MaxAcceleration?Configuration";
            this.Err_MaxAcceleration.ToolTipRequired = true;
            this.Err_MaxAcceleration.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_AxisLimit
            // 
            this.Err_AxisLimit.Enabled = false;
            this.Err_AxisLimit.iState = ((short)(0));
            this.Err_AxisLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_AxisLimit.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_AxisLimit.Location = new System.Drawing.Point(12, 18);
            this.Err_AxisLimit.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_AxisLimit.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_AxisLimit.MultiLanguageText = null;
            this.Err_AxisLimit.Name = "Err_AxisLimit";
            this.Err_AxisLimit.ScrollBarCustomizer = null;
            this.Err_AxisLimit.Size = new System.Drawing.Size(360, 18);
            this.Err_AxisLimit.TabIndex = 0;
            this.Err_AxisLimit.TabStop = false;
            this.Err_AxisLimit.Tag = "Ax.Config.Err_AxisLimit?Configuration";
            this.Err_AxisLimit.ToolTipRequired = true;
            this.Err_AxisLimit.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // Err_MaxVelocity
            // 
            this.Err_MaxVelocity.Enabled = false;
            this.Err_MaxVelocity.iState = ((short)(0));
            this.Err_MaxVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.Err_MaxVelocity.LEDType = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            this.Err_MaxVelocity.Location = new System.Drawing.Point(12, 42);
            this.Err_MaxVelocity.MaximumSize = new System.Drawing.Size(32767, 18);
            this.Err_MaxVelocity.MinimumSize = new System.Drawing.Size(18, 18);
            this.Err_MaxVelocity.MultiLanguageText = null;
            this.Err_MaxVelocity.Name = "Err_MaxVelocity";
            this.Err_MaxVelocity.ScrollBarCustomizer = null;
            this.Err_MaxVelocity.Size = new System.Drawing.Size(360, 18);
            this.Err_MaxVelocity.TabIndex = 0;
            this.Err_MaxVelocity.TabStop = false;
            this.Err_MaxVelocity.Tag = "Ax.Config.Err_MaxVelocity?Configuration";
            this.Err_MaxVelocity.ToolTipRequired = true;
            this.Err_MaxVelocity.Type = Siemens.Automation.UI.Controls.LED_Types.ERROR;
            // 
            // ucParameterAssignmentErrors
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ErrorsWithHardStop);
            this.Controls.Add(this.ErrorsWithSoftStop);
            this.Name = "ucParameterAssignmentErrors";
            this.Size = new System.Drawing.Size(756, 288);
            this.ErrorsWithSoftStop.ResumeLayout(false);
            this.ErrorsWithHardStop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.GroupBox ErrorsWithSoftStop;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_DriveInputAt100;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_EmergencyDec;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MaxFollowingDist;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_StandstillRange;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_TargetRange;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MonTimeTargetAppr;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MaxDeceleration;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MaxAcceleration;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MaxVelocity;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_AxisLimit;
        private Siemens.Automation.UI.Controls.GroupBox ErrorsWithHardStop;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_StepsPerRev;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_DisplacementPerRev;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_MaxVelRotaryAxis;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_NumberRevs;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_EncoderRange;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_PolarityEncoder;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_AxisLength;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_PolarityDrive;
        private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM Err_DriveInputAtMaxVel;
    }
}
