/*
 * Builds a fixed form for measurement settings: a group box holding two combo boxes and two text
 * boxes, each next to a label. Each input's Tag holds a configuration property path, and each
 * label's Tag holds the same path with a "?Label" suffix. The input paths are the same four names
 * that MeasurementView reports as status-icon relevant. The group box caption is replaced after
 * layout with a localized resource string.
 */
using System.Collections.Generic;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    using Siemens.Automation.Basics;
    using Siemens.Welrator.Tech.TechModules.Resources;

    /// <summary>
    /// Measurement control
    /// </summary>
    public class Measurement : Siemens.Automation.UI.Controls.UserControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Variable zur Verwaltung von Komponenten
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// GroupBox for Measurement
        /// </summary>
        private Siemens.Automation.UI.Controls.GroupBox MeasurementGroupBox;

        /// <summary>
        /// Label for Measuring Value
        /// </summary>
        private Siemens.Automation.UI.Controls.Label MeasuringValueLabel;

        /// <summary>
        /// Label for Hysteresis
        /// </summary>
        private Siemens.Automation.UI.Controls.Label HysteresisLabel;

        /// <summary>
        /// ComboBox for Measuring Value
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox MeasuringValue;

        /// <summary>
        /// TextBox for Update Time
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox UpdateTime;

        /// <summary>
        /// ComboBox for Speed Unit
        /// </summary>
        private Siemens.Automation.UI.Controls.ComboBox SpeedUnit;

        /// <summary>
        /// TextBox for Increments per revolution
        /// </summary>
        private Siemens.Automation.UI.Controls.TextBox IncrementsRev;

        /// <summary>
        /// Label for Increments per revolution
        /// </summary>
        private Siemens.Automation.UI.Controls.Label IncrementsRevLabel;

        /// <summary>
        /// Label for Speed Unit
        /// </summary>
        private Siemens.Automation.UI.Controls.Label SpeedUnitLabel;

        /// <summary>
        /// Label for Update Time
        /// </summary>
        private Siemens.Automation.UI.Controls.Label UpdateTimeLabel;
        #endregion

        #region Ctor
        /// <summary>
        /// Constructor
        /// </summary>
        public Measurement()
        {
            // Designer generated code
            InitializeComponent();

            // This has to run after InitializeComponent, because the group box only exists from
            // then on. It overrides the fixed "Measurement label" caption with a multi-language
            // string looked up by resource key.
            MeasurementGroupBox.MultiLanguageText = new MultiLanguageString("Text_Specify_Additional_Feedback_Value", typeof(CommonResource));
        }
        #endregion

        /// <summary>
        /// The designer container is released only on an explicit dispose (disposing true), not
        /// from a finalizer; the base class is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Layout stays suspended while the children are added, and the two text boxes sit inside
        /// BeginInit/EndInit. Both combo boxes read their SeparatorsList from this control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Measurement));
            this.MeasurementGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.SpeedUnit = new Siemens.Automation.UI.Controls.ComboBox();
            this.MeasuringValue = new Siemens.Automation.UI.Controls.ComboBox();
            this.IncrementsRev = new Siemens.Automation.UI.Controls.TextBox();
            this.UpdateTime = new Siemens.Automation.UI.Controls.TextBox();
            this.IncrementsRevLabel = new Siemens.Automation.UI.Controls.Label();
            this.SpeedUnitLabel = new Siemens.Automation.UI.Controls.Label();
            this.UpdateTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.MeasuringValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.HysteresisLabel = new Siemens.Automation.UI.Controls.Label();
            this.MeasurementGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncrementsRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateTime)).BeginInit();
            this.SuspendLayout();
            // 
            // MeasurementGroupBox
            // 
            this.MeasurementGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.MeasurementGroupBox.Controls.Add(this.SpeedUnit);
            this.MeasurementGroupBox.Controls.Add(this.MeasuringValue);
            this.MeasurementGroupBox.Controls.Add(this.IncrementsRev);
            this.MeasurementGroupBox.Controls.Add(this.UpdateTime);
            this.MeasurementGroupBox.Controls.Add(this.IncrementsRevLabel);
            this.MeasurementGroupBox.Controls.Add(this.SpeedUnitLabel);
            this.MeasurementGroupBox.Controls.Add(this.UpdateTimeLabel);
            this.MeasurementGroupBox.Controls.Add(this.MeasuringValueLabel);
            this.MeasurementGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.GroupStyle;
            this.MeasurementGroupBox.Location = new System.Drawing.Point(12, 12);
            this.MeasurementGroupBox.Name = "MeasurementGroupBox";
            this.MeasurementGroupBox.Size = new System.Drawing.Size(588, 156);
            this.MeasurementGroupBox.TabIndex = 1;
            this.MeasurementGroupBox.TabStop = false;
            this.MeasurementGroupBox.Text = "Measurement label";
            // 
            // SpeedUnit
            // 
            this.SpeedUnit.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Wide;
            this.SpeedUnit.DisplayContextMenu = true;
            this.SpeedUnit.FormattingEnabled = true;
            this.SpeedUnit.ImageList = null;
            this.SpeedUnit.ItemHeight = 12;
            this.SpeedUnit.Location = new System.Drawing.Point(204, 102);
            this.SpeedUnit.MaxDropDownItems = 12;
            this.SpeedUnit.MouseHover = false;
            this.SpeedUnit.MultiLanguageText = null;
            this.SpeedUnit.Name = "SpeedUnit";
            this.SpeedUnit.PromptText = null;
            this.SpeedUnit.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SpeedUnit.SeparatorsList")));
            this.SpeedUnit.ShowPromptText = false;
            this.SpeedUnit.ShowUnitText = false;
            this.SpeedUnit.Size = new System.Drawing.Size(294, 18);
            this.SpeedUnit.TabIndex = 3;
            this.SpeedUnit.Tag = "Configuration.Measuring.SpeedUnit";
            this.SpeedUnit.UnitText = null;
            // 
            // MeasuringValue
            // 
            this.MeasuringValue.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Wide;
            this.MeasuringValue.DisplayContextMenu = true;
            this.MeasuringValue.FormattingEnabled = true;
            this.MeasuringValue.ImageList = null;
            this.MeasuringValue.ItemHeight = 12;
            this.MeasuringValue.Location = new System.Drawing.Point(204, 42);
            this.MeasuringValue.MaxDropDownItems = 12;
            this.MeasuringValue.MouseHover = false;
            this.MeasuringValue.MultiLanguageText = null;
            this.MeasuringValue.Name = "MeasuringValue";
            this.MeasuringValue.PromptText = null;
            this.MeasuringValue.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("MeasuringValue.SeparatorsList")));
            this.MeasuringValue.ShowPromptText = false;
            this.MeasuringValue.ShowUnitText = false;
            this.MeasuringValue.Size = new System.Drawing.Size(294, 18);
            this.MeasuringValue.TabIndex = 1;
            this.MeasuringValue.Tag = "Configuration.Measuring.SelectValue";
            this.MeasuringValue.UnitText = null;
            // 
            // IncrementsRev
            // 
            this.IncrementsRev.Location = new System.Drawing.Point(204, 126);
            this.IncrementsRev.Name = "IncrementsRev";
            this.IncrementsRev.ShouldValidateValue = true;
            this.IncrementsRev.Size = new System.Drawing.Size(294, 18);
            this.IncrementsRev.TabIndex = 4;
            this.IncrementsRev.Tag = "Configuration.Measuring.IncrementsRev";
            this.IncrementsRev.Text = "";
            // 
            // UpdateTime
            // 
            this.UpdateTime.Location = new System.Drawing.Point(204, 66);
            this.UpdateTime.Name = "UpdateTime";
            this.UpdateTime.ShouldValidateValue = true;
            this.UpdateTime.Size = new System.Drawing.Size(294, 18);
            this.UpdateTime.TabIndex = 2;
            this.UpdateTime.Tag = "Configuration.Measuring.UpdateTime";
            this.UpdateTime.Text = "";
            // 
            // IncrementsRevLabel
            // 
            this.IncrementsRevLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.CenteringSingleLine;
            this.IncrementsRevLabel.Location = new System.Drawing.Point(18, 126);
            this.IncrementsRevLabel.Name = "IncrementsRevLabel";
            this.IncrementsRevLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentSchema;
            this.IncrementsRevLabel.Size = new System.Drawing.Size(180, 18);
            this.IncrementsRevLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NormalStyle;
            this.IncrementsRevLabel.TabIndex = 3;
            this.IncrementsRevLabel.Tag = "Configuration.Measuring.IncrementsRev?Label";
            this.IncrementsRevLabel.Text = "Increments rev label";
            this.IncrementsRevLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SpeedUnitLabel
            // 
            this.SpeedUnitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.FullSingleLine;
            this.SpeedUnitLabel.Location = new System.Drawing.Point(18, 90);
            this.SpeedUnitLabel.Name = "SpeedUnitLabel";
            this.SpeedUnitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentSchema;
            this.SpeedUnitLabel.Size = new System.Drawing.Size(180, 18);
            this.SpeedUnitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NormalStyle;
            this.SpeedUnitLabel.TabIndex = 3;
            this.SpeedUnitLabel.Tag = "Configuration.Measuring.SpeedUnit?Label";
            this.SpeedUnitLabel.Text = "Speed unit label";
            this.SpeedUnitLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // UpdateTimeLabel
            // 
            this.UpdateTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.CenteringSingleLine;
            this.UpdateTimeLabel.Location = new System.Drawing.Point(18, 66);
            this.UpdateTimeLabel.Name = "UpdateTimeLabel";
            this.UpdateTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentSchema;
            this.UpdateTimeLabel.Size = new System.Drawing.Size(180, 18);
            this.UpdateTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NormalStyle;
            this.UpdateTimeLabel.TabIndex = 3;
            this.UpdateTimeLabel.Tag = "Configuration.Measuring.UpdateTime?Label";
            this.UpdateTimeLabel.Text = "Update time label";
            this.UpdateTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MeasuringValueLabel
            // 
            this.MeasuringValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.CenteringSingleLine;
            this.MeasuringValueLabel.Location = new System.Drawing.Point(18, 42);
            this.MeasuringValueLabel.Name = "MeasuringValueLabel";
            this.MeasuringValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentSchema;
            this.MeasuringValueLabel.Size = new System.Drawing.Size(180, 18);
            this.MeasuringValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NormalStyle;
            this.MeasuringValueLabel.TabIndex = 3;
            this.MeasuringValueLabel.Tag = "Configuration.Measuring.SelectValue?Label";
            this.MeasuringValueLabel.Text = "Messgröße label";
            this.MeasuringValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HysteresisLabel
            // 
            this.HysteresisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.CenteringSingleLine;
            this.HysteresisLabel.Location = new System.Drawing.Point(18, 42);
            this.HysteresisLabel.Name = "HysteresisLabel";
            this.HysteresisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.TransparentSchema;
            this.HysteresisLabel.Size = new System.Drawing.Size(180, 18);
            this.HysteresisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.NormalStyle;
            this.HysteresisLabel.TabIndex = 3;
            this.HysteresisLabel.Tag = "Configuration.Hysteresis?Label";
            this.HysteresisLabel.Text = "Hysteresis (in increments) label";
            this.HysteresisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Measurement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.MeasurementGroupBox);
            this.Name = "Measurement";
            this.Size = new System.Drawing.Size(588, 156);
            this.MeasurementGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IncrementsRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateTime)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
