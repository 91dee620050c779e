/*
 * Lays out a fixed 850-pixel-wide result panel for the axis distance test: a heading, two read-out
 * text boxes side by side for the determined and the configured value, each followed by a unit
 * label whose text is not set here, a question asking whether to apply the determined value, and
 * an upload button. Everything sits in one gray group box. DistanceTestResultView exposes the
 * control through WrapViewDlc, and no event handlers are attached in this class.
 */
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.EasyMotionControl.Editor;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// User control for the result of the axis distance test
    /// </summary>    
    public class ucAxisDistanceResult : UserControl
    {
        private IContainer components;
        private GroupBox positionRasterGroupBox;
        private Label labelDistanceTestResult;
        private Label labelCalculationRsultInfo1;
        /// <summary>
        /// Left-hand box under the determined-value caption; its twin textBoxAxisDistancePerEncRev2
        /// sits under the configured-value caption at x 219.
        /// </summary>
        private TextBox textBoxAxisDistancePerEncRev;
        private Label labelAxisDistanceperEncoderRev;
        private Label labelAxisDistanceperEncoderRevUnit;
        private Button buttonUpload;
        private Label lErmittelterWert;
        private Label lKonfigWert;
        private Label labelAxisDistanceperEncoderRevUnit2;
        private TextBox textBoxAxisDistancePerEncRev2;

        /// <summary>
        /// Constructor of user control ucAxisDistanceResult
        /// </summary>
        public ucAxisDistanceResult()
        {
            // The child control fields stay null until this call creates them, so nothing may read
            // them before it returns.
            InitializeComponent();
        }

        /// <summary>
        /// Overridden Dispose-Methode to clear the component list.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer, where
            // managed objects may already be gone.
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
            this.labelDistanceTestResult = new Label();
            this.positionRasterGroupBox = new GroupBox();
            this.lKonfigWert = new Label();
            this.labelAxisDistanceperEncoderRevUnit2 = new Label();
            this.textBoxAxisDistancePerEncRev2 = new TextBox();
            this.lErmittelterWert = new Label();
            this.buttonUpload = new Button();
            this.labelAxisDistanceperEncoderRevUnit = new Label();
            this.labelCalculationRsultInfo1 = new Label();
            this.textBoxAxisDistancePerEncRev = new TextBox();
            this.labelAxisDistanceperEncoderRev = new Label();
            this.positionRasterGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.textBoxAxisDistancePerEncRev2)).BeginInit();
            ((ISupportInitialize)(this.textBoxAxisDistancePerEncRev)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDistanceTestResult
            // 
            this.labelDistanceTestResult.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelDistanceTestResult.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelDistanceTestResult.Location = new System.Drawing.Point(15, 0);
            this.labelDistanceTestResult.Name = "labelDistanceTestResult";
            this.labelDistanceTestResult.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
            this.labelDistanceTestResult.Size = new System.Drawing.Size(524, 18);
            this.labelDistanceTestResult.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelDistanceTestResult.TabIndex = 25;
            this.labelDistanceTestResult.Tag = "LabelDistanceTestResult";
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.labelDistanceTestResult);
            this.positionRasterGroupBox.Controls.Add(this.lKonfigWert);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisDistanceperEncoderRevUnit2);
            this.positionRasterGroupBox.Controls.Add(this.textBoxAxisDistancePerEncRev2);
            this.positionRasterGroupBox.Controls.Add(this.lErmittelterWert);
            this.positionRasterGroupBox.Controls.Add(this.buttonUpload);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisDistanceperEncoderRevUnit);
            this.positionRasterGroupBox.Controls.Add(this.labelCalculationRsultInfo1);
            this.positionRasterGroupBox.Controls.Add(this.textBoxAxisDistancePerEncRev);
            this.positionRasterGroupBox.Controls.Add(this.labelAxisDistanceperEncoderRev);
            this.positionRasterGroupBox.GroupBoxStyle = ((Siemens.Automation.UI.Controls.GroupBoxStyles)(2));
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 175);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // lKonfigWert
            // 
            this.lKonfigWert.AutoEllipsis = true;
            this.lKonfigWert.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.lKonfigWert.Location = new System.Drawing.Point(216, 56);
            this.lKonfigWert.Name = "lKonfigWert";
            this.lKonfigWert.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.lKonfigWert.Size = new System.Drawing.Size(189, 18);
            this.lKonfigWert.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.lKonfigWert.TabIndex = 33;
            this.lKonfigWert.Text = "Configured value:";
            this.lKonfigWert.Tag = "Ax.DisplacementPerRev.ReadOnly?Configuration?PlainLabel";
            this.lKonfigWert.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelAxisDistanceperEncoderRevUnit2
            // 
            this.labelAxisDistanceperEncoderRevUnit2.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelAxisDistanceperEncoderRevUnit2.Location = new System.Drawing.Point(322, 77);
            this.labelAxisDistanceperEncoderRevUnit2.Name = "labelAxisDistanceperEncoderRevUnit2";
            this.labelAxisDistanceperEncoderRevUnit2.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelAxisDistanceperEncoderRevUnit2.Size = new System.Drawing.Size(80, 18);
            this.labelAxisDistanceperEncoderRevUnit2.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelAxisDistanceperEncoderRevUnit2.TabIndex = 32;
            this.labelAxisDistanceperEncoderRevUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAxisDistancePerEncRev2
            // 
            this.textBoxAxisDistancePerEncRev2.Location = new System.Drawing.Point(219, 77);
            this.textBoxAxisDistancePerEncRev2.Name = "textBoxAxisDistancePerEncRev2";
            this.textBoxAxisDistancePerEncRev2.ShouldValidateValue = true;
            this.textBoxAxisDistancePerEncRev2.Size = new System.Drawing.Size(100, 18);
            this.textBoxAxisDistancePerEncRev2.TabIndex = 31;
            this.textBoxAxisDistancePerEncRev2.Text = WiringTestResources.labelWiringTestDirectionRequestToolTip;
            this.textBoxAxisDistancePerEncRev2.Tag = "Ax.DisplacementPerRev.ReadOnly?Configuration";
            // 
            // lErmittelterWert
            // 
            this.lErmittelterWert.AutoEllipsis = true;
            this.lErmittelterWert.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.lErmittelterWert.Location = new System.Drawing.Point(19, 56);
            this.lErmittelterWert.Name = "lErmittelterWert";
            this.lErmittelterWert.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.lErmittelterWert.Size = new System.Drawing.Size(182, 18);
            this.lErmittelterWert.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.lErmittelterWert.TabIndex = 30;
            this.lErmittelterWert.Text = "Determined value:";
            this.lErmittelterWert.Tag = "Vol.Determined.Value?PlainLabel";
            this.lErmittelterWert.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // buttonUpload
            // 
            this.buttonUpload.IconNormal = new Siemens.Automation.Basics.ImageResource(ImageResource.Upload).Bitmap();
            // Apply the disabled image rendering effect to the Normal bitmap.
            this.buttonUpload.IconDisabled = (System.Drawing.Bitmap)System.Windows.Forms.ToolStripRenderer.CreateDisabledImage(this.buttonUpload.IconNormal);
            this.buttonUpload.Location = new System.Drawing.Point(15, 138);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.ShowIcon = ((Siemens.Automation.UI.Controls.ShowIcon)(0));
            this.buttonUpload.Size = new System.Drawing.Size(115, 20);
            this.buttonUpload.TabIndex = 29;
            this.buttonUpload.MultiLanguageText = MlsEnclose.ToMls("buttonUploadText", typeof(DistanceTestEndResources));
            this.buttonUpload.Tag = "Button.Apply";
            this.buttonUpload.UseVisualStyleBackColor = true;
            // 
            // labelAxisDistanceperEncoderRevUnit
            // 
            this.labelAxisDistanceperEncoderRevUnit.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelAxisDistanceperEncoderRevUnit.Location = new System.Drawing.Point(121, 77);
            this.labelAxisDistanceperEncoderRevUnit.Name = "labelAxisDistanceperEncoderRevUnit";
            this.labelAxisDistanceperEncoderRevUnit.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelAxisDistanceperEncoderRevUnit.Size = new System.Drawing.Size(80, 18);
            this.labelAxisDistanceperEncoderRevUnit.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelAxisDistanceperEncoderRevUnit.TabIndex = 28;
            this.labelAxisDistanceperEncoderRevUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCalculationRsultInfo1
            // 
            this.labelCalculationRsultInfo1.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelCalculationRsultInfo1.Location = new System.Drawing.Point(15, 113);
            this.labelCalculationRsultInfo1.Name = "labelCalculationRsultInfo1";
            this.labelCalculationRsultInfo1.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
            this.labelCalculationRsultInfo1.Size = new System.Drawing.Size(813, 18);
            this.labelCalculationRsultInfo1.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelCalculationRsultInfo1.TabIndex = 26;
            this.labelCalculationRsultInfo1.Text = "Do you want to apply the determined value to the configuration?";
            this.labelCalculationRsultInfo1.Tag = "ApplyDeterminedValue";
            // 
            // textBoxAxisDistancePerEncRev
            // 
            this.textBoxAxisDistancePerEncRev.Location = new System.Drawing.Point(19, 77);
            this.textBoxAxisDistancePerEncRev.Name = "textBoxAxisDistancePerEncRev";
            this.textBoxAxisDistancePerEncRev.ShouldValidateValue = true;
            this.textBoxAxisDistancePerEncRev.Size = new System.Drawing.Size(100, 18);
            this.textBoxAxisDistancePerEncRev.TabIndex = 23;
            this.textBoxAxisDistancePerEncRev.Text = WiringTestResources.labelWiringTestDirectionRequestToolTip;
            this.textBoxAxisDistancePerEncRev.Tag = "Vol.Determined.Value";
            // 
            // labelAxisDistanceperEncoderRev
            // 
            this.labelAxisDistanceperEncoderRev.AutoEllipsis = true;
            this.labelAxisDistanceperEncoderRev.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelAxisDistanceperEncoderRev.Location = new System.Drawing.Point(15, 31);
            this.labelAxisDistanceperEncoderRev.Name = "labelAxisDistanceperEncoderRev";
            this.labelAxisDistanceperEncoderRev.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
            this.labelAxisDistanceperEncoderRev.Size = new System.Drawing.Size(409, 18);
            this.labelAxisDistanceperEncoderRev.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelAxisDistanceperEncoderRev.TabIndex = 22;
            this.labelAxisDistanceperEncoderRev.Text = "Axis distance per encoder revolution:";
            this.labelAxisDistanceperEncoderRev.Tag = "AxisDistancePerEncoderRev";
            // 
            // ucAxisDistanceResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucAxisDistanceResult";
            this.Size = new System.Drawing.Size(850, 173);
            this.positionRasterGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.textBoxAxisDistancePerEncRev2)).EndInit();
            ((ISupportInitialize)(this.textBoxAxisDistancePerEncRev)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    internal class DistanceTestResultView : WrapViewDlc<ucAxisDistanceResult>
    {
        public DistanceTestResultView()
        {
            
        }
    }
}
