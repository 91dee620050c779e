using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
  partial class ucAxisStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ucAxisStatus ) );
            this.groupBox1 = new Siemens.Automation.UI.Controls.GroupBox();
            this.buttonGroupAcknowlage = new Siemens.Automation.UI.Controls.Button();
            this.AxError = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.AxSync = new Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM();
            this.AxEncoderValue = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxEncoderValue = new Siemens.Automation.UI.Controls.Label();
            this.AxOverride = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxOverride = new Siemens.Automation.UI.Controls.Label();
            this.AxActVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxActVelocity = new Siemens.Automation.UI.Controls.Label();
            this.AxNomVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxNomVelocity = new Siemens.Automation.UI.Controls.Label();
            this.AxRemainingDistance = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxRemainingDistance = new Siemens.Automation.UI.Controls.Label();
            this.AxFollowingDistance = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxFollowingDistance = new Siemens.Automation.UI.Controls.Label();
            this.AxActPosition = new Siemens.Automation.UI.Controls.TextBox();
            this.labelAxActPosition = new Siemens.Automation.UI.Controls.Label();
            this.groupBox1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.AxEncoderValue ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxOverride ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxActVelocity ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxNomVelocity ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxRemainingDistance ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxFollowingDistance ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxActPosition ) ).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 204 ) ) ) ) );
            this.groupBox1.Controls.Add( this.buttonGroupAcknowlage );
            this.groupBox1.Controls.Add( this.AxError );
            this.groupBox1.Controls.Add( this.AxSync );
            this.groupBox1.Controls.Add( this.AxEncoderValue );
            this.groupBox1.Controls.Add( this.labelAxEncoderValue );
            this.groupBox1.Controls.Add( this.AxOverride );
            this.groupBox1.Controls.Add( this.labelAxOverride );
            this.groupBox1.Controls.Add( this.AxActVelocity );
            this.groupBox1.Controls.Add( this.labelAxActVelocity );
            this.groupBox1.Controls.Add( this.AxNomVelocity );
            this.groupBox1.Controls.Add( this.labelAxNomVelocity );
            this.groupBox1.Controls.Add( this.AxRemainingDistance );
            this.groupBox1.Controls.Add( this.labelAxRemainingDistance );
            this.groupBox1.Controls.Add( this.AxFollowingDistance );
            this.groupBox1.Controls.Add( this.labelAxFollowingDistance );
            this.groupBox1.Controls.Add( this.AxActPosition );
            this.groupBox1.Controls.Add( this.labelAxActPosition );
            this.groupBox1.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.WithBackground;
            this.groupBox1.LineColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 204 ) ) ) ) );
            this.groupBox1.LineWeight = 0F;
            this.groupBox1.Location = new System.Drawing.Point( 12, 12 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 732, 270 );
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // buttonGroupAcknowlage
            // 
            this.buttonGroupAcknowlage.IconDisabled = ( (System.Drawing.Bitmap)( resources.GetObject( "GroupAcknowlageButton.IconDisabled" ) ) );
            this.buttonGroupAcknowlage.IconDown = ( (System.Drawing.Bitmap)( resources.GetObject( "GroupAcknowlageButton.IconDown" ) ) );
            this.buttonGroupAcknowlage.IconNormal = ( (System.Drawing.Bitmap)( resources.GetObject( "GroupAcknowlageButton.IconNormal" ) ) );
            this.buttonGroupAcknowlage.IconOver = ( (System.Drawing.Bitmap)( resources.GetObject( "GroupAcknowlageButton.IconOver" ) ) );
            this.buttonGroupAcknowlage.Location = new System.Drawing.Point( 318, 240 );
            this.buttonGroupAcknowlage.Name = "buttonGroupAcknowlage";
            this.buttonGroupAcknowlage.Size = new System.Drawing.Size( 180, 18 );
            this.buttonGroupAcknowlage.TabIndex = 5;
            this.buttonGroupAcknowlage.Tag = "Ax.ErrorAck?Configuration";
            this.buttonGroupAcknowlage.UseVisualStyleBackColor = false;
            this.buttonGroupAcknowlage.Text = "Group acknowlage";
            // 
            // AxError
            // 
            this.AxError.Enabled = false;
            this.AxError.iState = ((short)0);
            this.AxError.LEDType = Siemens.Automation.UI.Controls.LED_Types.Error;
            this.AxError.Location = new System.Drawing.Point( 318, 216 );
            this.AxError.MaximumSize = new System.Drawing.Size( 65535, 18 );
            this.AxError.MinimumSize = new System.Drawing.Size( 18, 18 );
            this.AxError.MultiLanguageText = null;
            this.AxError.Name = "AxError";
            this.AxError.ScrollBarCustomizer = null;
            this.AxError.Size = new System.Drawing.Size( 402, 18 );
            this.AxError.TabIndex = 4;
            this.AxError.TabStop = false;
            this.AxError.Tag = "Ax.Error?Configuration";
            this.AxError.ToolTipRequired = true;
            this.AxError.Type = Siemens.Automation.UI.Controls.LED_Types.Error;
            // 
            // AxSync
            // 
            this.AxSync.Enabled = false;
            this.AxSync.iState = ((short)0);
            this.AxSync.LEDType = Siemens.Automation.UI.Controls.LED_Types.Sync;
            this.AxSync.Location = new System.Drawing.Point( 318, 192 );
            this.AxSync.MaximumSize = new System.Drawing.Size( 65535, 18 );
            this.AxSync.MinimumSize = new System.Drawing.Size( 18, 18 );
            this.AxSync.MultiLanguageText = null;
            this.AxSync.Name = "AxSync";
            this.AxSync.ScrollBarCustomizer = null;
            this.AxSync.Size = new System.Drawing.Size( 402, 18 );
            this.AxSync.TabIndex = 4;
            this.AxSync.TabStop = false;
            this.AxSync.Tag = "Ax.Sync?Configuration";
            this.AxSync.ToolTipRequired = true;
            // 
            // AxEncoderValue
            // 
            this.AxEncoderValue.AccessibleName = "AxEncoderValue";
            this.AxEncoderValue.Location = new System.Drawing.Point( 318, 168 );
            this.AxEncoderValue.Name = "AxEncoderValue";
            this.AxEncoderValue.ShouldValidateValue = true;
            this.AxEncoderValue.Size = new System.Drawing.Size( 180, 18 );
            this.AxEncoderValue.TabIndex = 3;
            this.AxEncoderValue.Tag = "Ax.EncoderValue?Configuration";
            this.AxEncoderValue.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxEncoderValue
            // 
            this.labelAxEncoderValue.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxEncoderValue.Location = new System.Drawing.Point( 18, 168 );
            this.labelAxEncoderValue.Name = "labelAxEncoderValue";
            this.labelAxEncoderValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxEncoderValue.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxEncoderValue.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxEncoderValue.TabIndex = 0;
            this.labelAxEncoderValue.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxEncoderValue.Tag = "Ax.EncoderValue?Configuration?PlainLabel";
            this.labelAxEncoderValue.Text = "Current encoder value";
            this.labelAxEncoderValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxOverride
            // 
            this.AxOverride.AccessibleName = "AxOverride";
            this.AxOverride.Location = new System.Drawing.Point( 318, 144 );
            this.AxOverride.Name = "AxOverride";
            this.AxOverride.ShouldValidateValue = true;
            this.AxOverride.Size = new System.Drawing.Size( 180, 18 );
            this.AxOverride.TabIndex = 3;
            this.AxOverride.Tag = "Ax.Override.Show?Configuration";
            this.AxOverride.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxOverride
            // 
            this.labelAxOverride.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxOverride.Location = new System.Drawing.Point( 18, 144 );
            this.labelAxOverride.Name = "labelAxOverride";
            this.labelAxOverride.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxOverride.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxOverride.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxOverride.TabIndex = 0;
            this.labelAxOverride.Tag = "Ax.Override.Show?Configuration?PlainLabel";
            this.labelAxOverride.Text = "Velocity override";
            this.labelAxOverride.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxActVelocity
            // 
            this.AxActVelocity.AccessibleName = "AxActVelocity";
            this.AxActVelocity.Location = new System.Drawing.Point( 318, 120 );
            this.AxActVelocity.Name = "AxActVelocity";
            this.AxActVelocity.ShouldValidateValue = true;
            this.AxActVelocity.Size = new System.Drawing.Size( 180, 18 );
            this.AxActVelocity.TabIndex = 3;
            this.AxActVelocity.Tag = "Ax.ActVelocity?Configuration";
            this.AxActVelocity.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxActVelocity
            // 
            this.labelAxActVelocity.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxActVelocity.Location = new System.Drawing.Point( 18, 120 );
            this.labelAxActVelocity.Name = "labelAxActVelocity";
            this.labelAxActVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxActVelocity.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxActVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxActVelocity.TabIndex = 0;
            this.labelAxActVelocity.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxActVelocity.Tag = "Ax.ActVelocity?Configuration?PlainLabel";
            this.labelAxActVelocity.Text = "Actual velocity";
            this.labelAxActVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxNomVelocity
            // 
            this.AxNomVelocity.AccessibleName = "AxNomVelocity";
            this.AxNomVelocity.Location = new System.Drawing.Point( 318, 96 );
            this.AxNomVelocity.Name = "AxNomVelocity";
            this.AxNomVelocity.ShouldValidateValue = true;
            this.AxNomVelocity.Size = new System.Drawing.Size( 180, 18 );
            this.AxNomVelocity.TabIndex = 3;
            this.AxNomVelocity.Tag = "Ax.NomVelocity?Configuration";
            this.AxNomVelocity.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxNomVelocity
            // 
            this.labelAxNomVelocity.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxNomVelocity.Location = new System.Drawing.Point( 18, 96 );
            this.labelAxNomVelocity.Name = "labelAxNomVelocity";
            this.labelAxNomVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxNomVelocity.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxNomVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxNomVelocity.TabIndex = 0;
            this.labelAxNomVelocity.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxNomVelocity.Tag = "Ax.NomVelocity?Configuration?PlainLabel";
            this.labelAxNomVelocity.Text = "Setpoint velocity";
            this.labelAxNomVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxRemainingDistance
            // 
            this.AxRemainingDistance.AccessibleName = "AxRemainingDistance";
            this.AxRemainingDistance.Location = new System.Drawing.Point( 318, 72 );
            this.AxRemainingDistance.Name = "AxRemainingDistance";
            this.AxRemainingDistance.ShouldValidateValue = true;
            this.AxRemainingDistance.Size = new System.Drawing.Size( 180, 18 );
            this.AxRemainingDistance.TabIndex = 3;
            this.AxRemainingDistance.Tag = "Ax.RemainingDistance?Configuration";
            this.AxRemainingDistance.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxRemainingDistance
            // 
            this.labelAxRemainingDistance.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxRemainingDistance.Location = new System.Drawing.Point( 18, 72 );
            this.labelAxRemainingDistance.Name = "labelAxRemainingDistance";
            this.labelAxRemainingDistance.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxRemainingDistance.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxRemainingDistance.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxRemainingDistance.TabIndex = 0;
            this.labelAxRemainingDistance.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxRemainingDistance.Tag = "Ax.RemainingDistance?Configuration?PlainLabel";
            this.labelAxRemainingDistance.Text = "Remaining distance";
            this.labelAxRemainingDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxFollowingDistance
            // 
            this.AxFollowingDistance.AccessibleName = "AxFollowingDistance";
            this.AxFollowingDistance.Location = new System.Drawing.Point( 318, 48 );
            this.AxFollowingDistance.Name = "AxFollowingDistance";
            this.AxFollowingDistance.ShouldValidateValue = true;
            this.AxFollowingDistance.Size = new System.Drawing.Size( 180, 18 );
            this.AxFollowingDistance.TabIndex = 3;
            this.AxFollowingDistance.Tag = "Ax.FollowingDistance?Configuration";
            this.AxFollowingDistance.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxFollowingDistance
            // 
            this.labelAxFollowingDistance.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxFollowingDistance.Location = new System.Drawing.Point( 18, 48 );
            this.labelAxFollowingDistance.Name = "labelAxFollowingDistance";
            this.labelAxFollowingDistance.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxFollowingDistance.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxFollowingDistance.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxFollowingDistance.TabIndex = 0;
            this.labelAxFollowingDistance.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxFollowingDistance.Tag = "Ax.FollowingDistance?Configuration?PlainLabel";
            this.labelAxFollowingDistance.Text = "Following distance";
            this.labelAxFollowingDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxActPosition
            // 
            this.AxActPosition.AccessibleName = "AxActPosition";
            this.AxActPosition.Location = new System.Drawing.Point( 318, 24 );
            this.AxActPosition.Name = "AxActPosition";
            this.AxActPosition.ShouldValidateValue = true;
            this.AxActPosition.Size = new System.Drawing.Size( 180, 18 );
            this.AxActPosition.TabIndex = 3;
            this.AxActPosition.Tag = "Ax.ActPosition?Configuration";
            this.AxActPosition.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            // 
            // labelAxActPosition
            // 
            this.labelAxActPosition.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)( ( Siemens.Automation.UI.Controls.LabelLine.Overline | Siemens.Automation.UI.Controls.LabelLine.Underline ) ));
            this.labelAxActPosition.Location = new System.Drawing.Point( 18, 24 );
            this.labelAxActPosition.Name = "labelAxActPosition";
            this.labelAxActPosition.SchemaType = Siemens.Automation.UI.Controls.SchemaType.MiddleMiddle;
            this.labelAxActPosition.Size = new System.Drawing.Size( 294, 18 );
            this.labelAxActPosition.Style = Siemens.Automation.UI.Controls.LabelStyle.OnError;
            this.labelAxActPosition.TabIndex = 0;
            this.labelAxActPosition.Tag = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.labelAxActPosition.Tag = "Ax.ActPosition?Configuration?PlainLabel";
            this.labelAxActPosition.Text = "Actual position";
            this.labelAxActPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucAxisStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add( this.groupBox1 );
            this.Name = "ucAxisStatus";
            this.Size = new System.Drawing.Size( 756, 294 );
            this.groupBox1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.AxEncoderValue ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxOverride ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxActVelocity ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxNomVelocity ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxRemainingDistance ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxFollowingDistance ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.AxActPosition ) ).EndInit();
            this.ResumeLayout( false );

    }
    #endregion

    private Siemens.Automation.UI.Controls.GroupBox groupBox1;
    private Siemens.Automation.UI.Controls.TextBox AxActPosition;
    private Siemens.Automation.UI.Controls.Label labelAxActPosition;
    private Siemens.Automation.UI.Controls.TextBox AxFollowingDistance;
    private Siemens.Automation.UI.Controls.Label labelAxFollowingDistance;
    private Siemens.Automation.UI.Controls.TextBox AxRemainingDistance;
    private Siemens.Automation.UI.Controls.Label labelAxRemainingDistance;
    private Siemens.Automation.UI.Controls.TextBox AxOverride;
    private Siemens.Automation.UI.Controls.Label labelAxOverride;
    private Siemens.Automation.UI.Controls.TextBox AxNomVelocity;
    private Siemens.Automation.UI.Controls.Label labelAxNomVelocity;
    private Siemens.Automation.UI.Controls.TextBox AxEncoderValue;
    private Siemens.Automation.UI.Controls.Label labelAxEncoderValue;
    private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM AxError;
    private Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED.LEDWithTextEM AxSync;
    private Siemens.Automation.UI.Controls.Button buttonGroupAcknowlage;
    private Siemens.Automation.UI.Controls.TextBox AxActVelocity;
    private Siemens.Automation.UI.Controls.Label labelAxActVelocity;
  }
}
