/*
 * Builds a one-row input panel for the distance test end position: a bold heading, a right-aligned
 * caption, a text box that starts empty, and a unit label whose text is not set here. All four sit
 * in one gray group box of 850 by 80 pixels. EndPositionView exposes the control through
 * WrapViewDlc without extra logic.
 */
using System.ComponentModel;
using Siemens.Automation.UI.Controls;
using System.Drawing;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.Editor;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// User control for the end position input
    /// </summary>    
    public class ucEndPositionDefinition : UserControl
    {
        private IContainer components;
        private GroupBox positionRasterGroupBox;
        private Label labelDefineEndPosition;
        /// <summary>
        /// Sits on row y 26 between the caption, which ends at x 261, and the unit label at x 374;
        /// its text starts as an empty string.
        /// </summary>
        private TextBox textBoxEndPosition;
        private Label labelEndPos;
        private Label labelEndPosUnit;

        /// <summary>
        /// Constructure for ucEndPositionDefinition
        /// </summary>
        public ucEndPositionDefinition()
        {
            // Creates and positions the child controls; the fields remain null until this returns.
            InitializeComponent();
        }      

        /// <summary>
        /// Overridden Dispose-Methode to clear the component list.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, otherwise false.</param>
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
            this.positionRasterGroupBox = new GroupBox();
            this.labelEndPosUnit = new Label();
            this.labelDefineEndPosition = new Label();
            this.textBoxEndPosition = new TextBox();
            this.labelEndPos = new Label();
            this.positionRasterGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.textBoxEndPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.labelEndPosUnit);
            this.positionRasterGroupBox.Controls.Add(this.labelDefineEndPosition);
            this.positionRasterGroupBox.Controls.Add(this.textBoxEndPosition);
            this.positionRasterGroupBox.Controls.Add(this.labelEndPos);
            this.positionRasterGroupBox.GroupBoxStyle = ((Siemens.Automation.UI.Controls.GroupBoxStyles)(2));
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 80);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // labelEndPosUnit
            // 
            this.labelEndPosUnit.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelEndPosUnit.Location = new System.Drawing.Point(374, 26);
            this.labelEndPosUnit.Name = "labelEndPosUnit";
            this.labelEndPosUnit.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(0));
            this.labelEndPosUnit.Size = new System.Drawing.Size(80, 18);
            this.labelEndPosUnit.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelEndPosUnit.TabIndex = 24;
            this.labelEndPosUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDefineEndPosition
            // 
            this.labelDefineEndPosition.Font = new System.Drawing.Font("Siemens TIA Portal Basic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelDefineEndPosition.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelDefineEndPosition.Location = new System.Drawing.Point(15, 0);
            this.labelDefineEndPosition.Name = "labelDefineEndPosition";
            this.labelDefineEndPosition.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
            this.labelDefineEndPosition.Size = new System.Drawing.Size(306, 18);
            this.labelDefineEndPosition.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelDefineEndPosition.TabIndex = 23;
            this.labelDefineEndPosition.Text = "Input of end position";
            this.labelDefineEndPosition.Tag = "LabelDefineEndInput";
            // 
            // textBoxEndPosition
            // 
            this.textBoxEndPosition.Location = new System.Drawing.Point(268, 26);
            this.textBoxEndPosition.Name = "textBoxEndPosition";
            this.textBoxEndPosition.ShouldValidateValue = true;
            this.textBoxEndPosition.Size = new System.Drawing.Size(100, 18);
            this.textBoxEndPosition.TabIndex = 21;

            this.textBoxEndPosition.Text = string.Empty;
            this.textBoxEndPosition.Tag = "DistanceTestEndPosition";
            // 
            // labelEndPos
            // 
            this.labelEndPos.AutoEllipsis = true;
            this.labelEndPos.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
            this.labelEndPos.Location = new System.Drawing.Point(15, 26);
            this.labelEndPos.Name = "labelEndPos";
            this.labelEndPos.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
            this.labelEndPos.Size = new System.Drawing.Size(246, 18);
            this.labelEndPos.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
            this.labelEndPos.TabIndex = 20;
            this.labelEndPos.Text = "End position:";
            this.labelEndPos.Tag = "DistanceTestEndPosition?PlainLabel";
            this.labelEndPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucEndPositionDefinition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ucEndPositionDefinition";
            this.Size = new System.Drawing.Size(850, 80);
            this.positionRasterGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.textBoxEndPosition)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    internal class EndPositionView : WrapViewDlc<ucEndPositionDefinition>
    {
        public EndPositionView()
        {
         
        }
    }
}
