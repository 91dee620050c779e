/*
 * Lays out a fixed-size settings panel for an axis: a name text box, a linear and a rotary radio
 * button, an image area, a length-unit drop-down and a simulation check box, all inside one grey
 * group box. The constructor builds the controls, then sets the localized axis-name label and the
 * radio-button tooltips. The two radio buttons carry the same tag key, differing only in their
 * True and False suffixes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;

using ToolTipInfo = Siemens.Automation.UI.Controls.ToolTipInfo;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    public class ucBasicGeneral : Siemens.Automation.UI.Controls.UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private Siemens.Automation.UI.Controls.TextBox tbAxisName;
        private Siemens.Automation.UI.Controls.Label labelAxisName;
        private Siemens.Automation.UI.Controls.RadioButton rbRotaryAxis;
        private Siemens.Automation.UI.Controls.CheckBox cbSimulationMode;
        private Siemens.Automation.UI.Controls.ComboBox cbLengthUnit;
        private Siemens.Automation.UI.Controls.Label labelLengthUnit;
        private Siemens.Automation.UI.Controls.GraphicsContainer gcLinearAxisImg;
        private Siemens.Automation.UI.Controls.GroupBox gbGroupBox;
        private Siemens.Automation.UI.Controls.RadioButton rbLinearAxis;

        #endregion

        #region Constructors and Destructors

        public ucBasicGeneral()
        {
            // Must run first, since the following lines use controls that InitializeComponent
            // creates and that are null until then.
            this.InitializeComponent();

            labelAxisName.MultiLanguageText = new MultiLanguageString("labelAxisNameText", typeof(BasicGeneralResources));

            this.MultiTooltip();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attaches a localized tooltip, paired with an identifier string, to each of the two
        /// axis-type radio buttons.
        /// </summary>
        private void MultiTooltip()
        {
            var linearAxisToolTip = new ToolTipInfo((MultiLanguageString)BasicGeneralResources.rbLinearAxisToolTip, "oh-hlp:CTTOEMC/15001");
            linearAxisToolTip.SetToolTip(rbLinearAxis);

            var rotaryAxisToolTip = new ToolTipInfo((MultiLanguageString)BasicGeneralResources.rbRotaryAxisToolTip, "oh-hlp:CTTOEMC/15004");
            rotaryAxisToolTip.SetToolTip(rbRotaryAxis);
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, and the base class is
            // disposed in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspend/ResumeLayout and the tbAxisName BeginInit/EndInit pair hold back updates until
        /// all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBasicGeneral));
            this.labelAxisName = new Siemens.Automation.UI.Controls.Label();
            this.tbAxisName = new Siemens.Automation.UI.Controls.TextBox();
            this.rbRotaryAxis = new Siemens.Automation.UI.Controls.RadioButton();
            this.gcLinearAxisImg = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelLengthUnit = new Siemens.Automation.UI.Controls.Label();
            this.cbLengthUnit = new Siemens.Automation.UI.Controls.ComboBox();
            this.cbSimulationMode = new Siemens.Automation.UI.Controls.CheckBox();
            this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.rbLinearAxis = new Siemens.Automation.UI.Controls.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisName)).BeginInit();
            this.gbGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAxisName
            // 
            this.labelAxisName.AccessibleName = "acLabelAxisName";
            this.labelAxisName.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelAxisName.Location = new System.Drawing.Point(18, 24);
            this.labelAxisName.Name = "labelAxisName";
            this.labelAxisName.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Microsoft;
            this.labelAxisName.Size = new System.Drawing.Size(180, 18);
            this.labelAxisName.Style = Siemens.Automation.UI.Controls.LabelStyle.Label;
            this.labelAxisName.TabIndex = 0;
            this.labelAxisName.Text = "labelAxisName";
            this.labelAxisName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbAxisName
            // 
            this.tbAxisName.AccessibleName = "acTbAxisName";
            this.tbAxisName.Location = new System.Drawing.Point(204, 24);
            this.tbAxisName.Name = "tbAxisName";
            this.tbAxisName.ShouldValidateValue = true;
            this.tbAxisName.Size = new System.Drawing.Size(294, 18);
            this.tbAxisName.TabIndex = 1;
            this.tbAxisName.Tag = "DBName";
            // 
            // rbRotaryAxis
            // 
            this.rbRotaryAxis.AccessibleName = "acRbRotaryAxis";
            this.rbRotaryAxis.AreaRectangle = new System.Drawing.Rectangle(0, 0, 312, 21);
            this.rbRotaryAxis.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.rbRotaryAxis.Location = new System.Drawing.Point(204, 72);
            this.rbRotaryAxis.Name = "rbRotaryAxis";
            this.rbRotaryAxis.ReadOnly = false;
            this.rbRotaryAxis.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.rbRotaryAxis.Size = new System.Drawing.Size(294, 21);
            this.rbRotaryAxis.TabIndex = 3;
            this.rbRotaryAxis.Tag = "Ax.AxisType?Configuration##True";
            this.rbRotaryAxis.Text = "rbRotaryAxis";
            this.rbRotaryAxis.UseVisualStyleBackColor = true;
            // 
            // gcLinearAxisImg
            // 
            this.gcLinearAxisImg.AccessibleName = "acGcLinearAxisImg";
            this.gcLinearAxisImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gcLinearAxisImg.ButtonMode = false;
            this.gcLinearAxisImg.CanDrawFocusLine = false;
            this.gcLinearAxisImg.Location = new System.Drawing.Point(136, 102);
            this.gcLinearAxisImg.Name = "gcLinearAxisImg";
            this.gcLinearAxisImg.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.KeepAspectRatioAndPosition;
            this.gcLinearAxisImg.Size = new System.Drawing.Size(420, 66);
            this.gcLinearAxisImg.TabIndex = 4;
            this.gcLinearAxisImg.Tag = "AxisTypeImage?Configuration";
            this.gcLinearAxisImg.UseVisualStyleBackColor = true;
            // 
            // labelLengthUnit
            // 
            this.labelLengthUnit.AccessibleName = "acLabelLengthUnit";
            this.labelLengthUnit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelLengthUnit.Location = new System.Drawing.Point(18, 180);
            this.labelLengthUnit.Name = "labelLengthUnit";
            this.labelLengthUnit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Microsoft;
            this.labelLengthUnit.Size = new System.Drawing.Size(180, 18);
            this.labelLengthUnit.Style = Siemens.Automation.UI.Controls.LabelStyle.Label;
            this.labelLengthUnit.TabIndex = 6;
            this.labelLengthUnit.Tag = "Ax.LengthUnit?Configuration?PlainLabel";
            this.labelLengthUnit.Text = "labelLengthUnit";
            this.labelLengthUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbLengthUnit
            // 
            this.cbLengthUnit.AccessibleName = "acCbLengthUnit";
            this.cbLengthUnit.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.OccupyComplete;
            this.cbLengthUnit.DisplayContextMenu = false;
            this.cbLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLengthUnit.ImageList = null;
            this.cbLengthUnit.ItemHeight = 12;
            this.cbLengthUnit.Location = new System.Drawing.Point(204, 180);
            this.cbLengthUnit.MaxDropDownItems = 12;
            this.cbLengthUnit.MouseHover = false;
            this.cbLengthUnit.MultiLanguageText = null;
            this.cbLengthUnit.Name = "cbLengthUnit";
            this.cbLengthUnit.PromptText = null;
            this.cbLengthUnit.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbLengthUnit.SeparatorsList")));
            this.cbLengthUnit.ShowPromptText = true;
            this.cbLengthUnit.ShowUnitText = false;
            this.cbLengthUnit.Size = new System.Drawing.Size(294, 18);
            this.cbLengthUnit.TabIndex = 7;
            this.cbLengthUnit.Tag = "Ax.LengthUnit?Configuration";
            this.cbLengthUnit.UnitText = null;
            // 
            // cbSimulationMode
            // 
            this.cbSimulationMode.AccessibleName = "acCbSimulationMode";
            this.cbSimulationMode.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 15);
            this.cbSimulationMode.AutoSize = true;
            this.cbSimulationMode.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.cbSimulationMode.Location = new System.Drawing.Point(204, 204);
            this.cbSimulationMode.Name = "cbSimulationMode";
            this.cbSimulationMode.ReadOnly = false;
            this.cbSimulationMode.Size = new System.Drawing.Size(15, 15);
            this.cbSimulationMode.TabIndex = 8;
            this.cbSimulationMode.Tag = "Ax.Sim?Configuration";
            this.cbSimulationMode.UseVisualStyleBackColor = true;
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.cbSimulationMode);
            this.gbGroupBox.Controls.Add(this.cbLengthUnit);
            this.gbGroupBox.Controls.Add(this.labelLengthUnit);
            this.gbGroupBox.Controls.Add(this.gcLinearAxisImg);
            this.gbGroupBox.Controls.Add(this.rbRotaryAxis);
            this.gbGroupBox.Controls.Add(this.rbLinearAxis);
            this.gbGroupBox.Controls.Add(this.tbAxisName);
            this.gbGroupBox.Controls.Add(this.labelAxisName);
            this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Box;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = 0;
            this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(672, 240);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // rbLinearAxis
            // 
            this.rbLinearAxis.AccessibleName = "acRbLinearAxis";
            this.rbLinearAxis.AreaRectangle = new System.Drawing.Rectangle(0, 0, 312, 21);
            this.rbLinearAxis.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.rbLinearAxis.Location = new System.Drawing.Point(204, 48);
            this.rbLinearAxis.Name = "rbLinearAxis";
            this.rbLinearAxis.ReadOnly = false;
            this.rbLinearAxis.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.rbLinearAxis.Size = new System.Drawing.Size(294, 21);
            this.rbLinearAxis.TabIndex = 2;
            this.rbLinearAxis.Tag = "Ax.AxisType?Configuration##False";
            this.rbLinearAxis.Text = "rbLinearAxis";
            this.rbLinearAxis.UseVisualStyleBackColor = true;
            // 
            // ucBasicGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "ucBasicGeneral";
            this.Size = new System.Drawing.Size(696, 264);
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisName)).EndInit();
            this.gbGroupBox.ResumeLayout(false);
            this.gbGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
