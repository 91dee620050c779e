/*
 * Builds a counter-input settings page with two header group boxes: input signals (signal type and
 * evaluation combos, a direction checkbox, a 64x64 image) and additional parameters. Each
 * control's Tag holds a "Configuration.CounterInputs..." path, and each label's Tag is its
 * control's path plus "?Label".
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Class for Counter inputs page
    /// </summary>
    internal class CounterInputs : UserControl
    {
        #region Private Members

        private ComboBox SignalType;
        private Siemens.Automation.UI.Controls.Label SignalTypeLabel;
        private Siemens.Automation.UI.Controls.Label SignalEvaluationLabel;
        private GraphicsContainer SignalTypeImage;
        private ComboBox SignalEvaluation;
        private CheckBox InvertDirection;
        private GroupBox InputSignalsGroupBox;
        private GroupBox AdditionalParametersGroupBox;
        private ComboBox FilterFrequency;
        private Siemens.Automation.UI.Controls.Label FilterFrequencyLabel;
        private ComboBox SyncOption;
        private Siemens.Automation.UI.Controls.Label SyncOptionLabel;
        /// <summary>
        /// Starts hidden and sits at the same spot as SyncOption (204,114).
        /// </summary>
        private ComboBox FrequencyCapture;
        private Siemens.Automation.UI.Controls.Label FrequencyCaptureLabel;
        private ComboBox InterfaceStandard;
        private Siemens.Automation.UI.Controls.Label InterfaceStandardLabel;
        private ComboBox Synchronisation;
        private Siemens.Automation.UI.Controls.Label SynchronisationLabel;
        /// <summary>
        /// Starts hidden and shares its slot (204,66) with InterfaceStandard.
        /// </summary>
        private ComboBox SensorType;
        private Siemens.Automation.UI.Controls.Label SensorTypeLabel;
        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public CounterInputs()
        {

            // Must run first, because the group boxes used below are only created inside
            // InitializeComponent.
            InitializeComponent();

            // The group box headers take localized text from CommonResource, replacing the
            // designer's placeholder Text.
            Type resourceType = typeof(CommonResource);
            InputSignalsGroupBox.MultiLanguageText = new MultiLanguageString("Text_Specify_Input_Signals", resourceType);
            AdditionalParametersGroupBox.MultiLanguageText = new MultiLanguageString("Text_Additional_Parameters", resourceType);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Each combo's SeparatorsList is read from this class's resources under
        /// "&lt;Name&gt;.SeparatorsList".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CounterInputs));
            SignalType = new ComboBox();
            SignalEvaluation = new ComboBox();
            SignalTypeLabel = new Siemens.Automation.UI.Controls.Label();
            SignalEvaluationLabel = new Siemens.Automation.UI.Controls.Label();
            SignalTypeImage = new GraphicsContainer();
            InvertDirection = new CheckBox();
            InputSignalsGroupBox = new GroupBox();
            AdditionalParametersGroupBox = new GroupBox();
            SyncOption = new ComboBox();
            SyncOptionLabel = new Siemens.Automation.UI.Controls.Label();
            FrequencyCapture = new ComboBox();
            FrequencyCaptureLabel = new Siemens.Automation.UI.Controls.Label();
            InterfaceStandard = new ComboBox();
            InterfaceStandardLabel = new Siemens.Automation.UI.Controls.Label();
            Synchronisation = new ComboBox();
            SynchronisationLabel = new Siemens.Automation.UI.Controls.Label();
            SensorType = new ComboBox();
            SensorTypeLabel = new Siemens.Automation.UI.Controls.Label();
            FilterFrequency = new ComboBox();
            FilterFrequencyLabel = new Siemens.Automation.UI.Controls.Label();
            InputSignalsGroupBox.SuspendLayout();
            AdditionalParametersGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // SignalType
            // 
            SignalType.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            SignalType.DisplayContextMenu = true;
            SignalType.FormattingEnabled = true;
            SignalType.ImageList = null;
            SignalType.ItemHeight = 12;
            SignalType.Location = new System.Drawing.Point(204, 42);
            SignalType.MaxDropDownItems = 12;
            SignalType.MouseHover = false;
            SignalType.MultiLanguageText = null;
            SignalType.Name = "SignalType";
            SignalType.PromptText = null;
            SignalType.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("SignalType.SeparatorsList");
            SignalType.ShowPromptText = false;
            SignalType.ShowUnitText = false;
            SignalType.Size = new System.Drawing.Size(294, 18);
            SignalType.TabIndex = 1;
            SignalType.Tag = "Configuration.CounterInputs.SignalType";
            SignalType.UnitText = null;
            // 
            // SignalEvaluation
            // 
            SignalEvaluation.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            SignalEvaluation.DisplayContextMenu = true;
            SignalEvaluation.FormattingEnabled = true;
            SignalEvaluation.ImageList = null;
            SignalEvaluation.ItemHeight = 12;
            SignalEvaluation.Location = new System.Drawing.Point(204, 66);
            SignalEvaluation.MaxDropDownItems = 12;
            SignalEvaluation.MouseHover = false;
            SignalEvaluation.MultiLanguageText = null;
            SignalEvaluation.Name = "SignalEvaluation";
            SignalEvaluation.PromptText = null;
            SignalEvaluation.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("SignalEvaluation.SeparatorsList");
            SignalEvaluation.ShowPromptText = false;
            SignalEvaluation.ShowUnitText = false;
            SignalEvaluation.Size = new System.Drawing.Size(294, 18);
            SignalEvaluation.TabIndex = 2;
            SignalEvaluation.Tag = "Configuration.CounterInputs.SignalEvaluation";
            SignalEvaluation.UnitText = null;
            // 
            // SignalTypeLabel
            // 
            SignalTypeLabel.LabelLines = LabelLine.MultiLine;
            SignalTypeLabel.Location = new System.Drawing.Point(18, 42);
            SignalTypeLabel.Name = "SignalTypeLabel";
            SignalTypeLabel.SchemaType = SchemaType.Default;
            SignalTypeLabel.Size = new System.Drawing.Size(180, 18);
            SignalTypeLabel.Style = LabelStyle.Normal;
            SignalTypeLabel.TabIndex = 0;
            SignalTypeLabel.Tag = "Configuration.CounterInputs.SignalType?Label";
            SignalTypeLabel.Text = "Signal type label";
            SignalTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SignalEvaluationLabel
            // 
            SignalEvaluationLabel.LabelLines = LabelLine.MultiLine;
            SignalEvaluationLabel.Location = new System.Drawing.Point(18, 66);
            SignalEvaluationLabel.Name = "SignalEvaluationLabel";
            SignalEvaluationLabel.SchemaType = SchemaType.Default;
            SignalEvaluationLabel.Size = new System.Drawing.Size(180, 18);
            SignalEvaluationLabel.Style = LabelStyle.Normal;
            SignalEvaluationLabel.TabIndex = 0;
            SignalEvaluationLabel.Tag = "Configuration.CounterInputs.SignalEvaluation?Label";
            SignalEvaluationLabel.Text = "Signal evaluation label";
            SignalEvaluationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SignalTypeImage
            // 
            SignalTypeImage.Location = new System.Drawing.Point(510, 42);
            SignalTypeImage.Margin = new System.Windows.Forms.Padding(0);
            SignalTypeImage.Name = "SignalTypeImage";
            SignalTypeImage.ResizeMode = GraphicsContainerResizeModes.Zoom;
            SignalTypeImage.Size = new System.Drawing.Size(64, 64);
            SignalTypeImage.TabIndex = 0;
            SignalTypeImage.TabStop = false;
            SignalTypeImage.Tag = "SignalTypeImage";
            SignalTypeImage.UseVisualStyleBackColor = true;
            SignalTypeImage.CanDrawFocusLine = false;
            // 
            // InvertDirection
            // 
            InvertDirection.AreaRectangle = new System.Drawing.Rectangle(0, 0, 313, 21);
            InvertDirection.LabelLines = LabelLine.MultiLine;
            InvertDirection.Location = new System.Drawing.Point(204, 90);
            InvertDirection.Name = "InvertDirection";
            InvertDirection.ReadOnly = false;
            InvertDirection.Size = new System.Drawing.Size(294, 21);
            InvertDirection.TabIndex = 3;
            InvertDirection.Tag = "Configuration.CounterInputs.InvertDirection";
            InvertDirection.Text = "";
            InvertDirection.UseVisualStyleBackColor = true;
            // 
            // InputSignalsGroupBox
            // 
            InputSignalsGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            InputSignalsGroupBox.Controls.Add(SignalEvaluation);
            InputSignalsGroupBox.Controls.Add(SignalType);
            InputSignalsGroupBox.Controls.Add(InvertDirection);
            InputSignalsGroupBox.Controls.Add(SignalTypeImage);
            InputSignalsGroupBox.Controls.Add(SignalEvaluationLabel);
            InputSignalsGroupBox.Controls.Add(SignalTypeLabel);
            InputSignalsGroupBox.GroupBoxStyle = GroupBoxStyles.Header;
            InputSignalsGroupBox.Location = new System.Drawing.Point(12, 12);
            InputSignalsGroupBox.Name = "InputSignalsGroupBox";
            InputSignalsGroupBox.Size = new System.Drawing.Size(588, 120);
            InputSignalsGroupBox.TabIndex = 4;
            InputSignalsGroupBox.TabStop = false;
            InputSignalsGroupBox.Text = "Specify input signals label";
            // 
            // AdditionalParametersGroupBox
            // 
            AdditionalParametersGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            AdditionalParametersGroupBox.Controls.Add(SyncOption);
            AdditionalParametersGroupBox.Controls.Add(SyncOptionLabel);
            AdditionalParametersGroupBox.Controls.Add(FrequencyCapture);
            AdditionalParametersGroupBox.Controls.Add(FrequencyCaptureLabel);
            AdditionalParametersGroupBox.Controls.Add(InterfaceStandard);
            AdditionalParametersGroupBox.Controls.Add(InterfaceStandardLabel);
            AdditionalParametersGroupBox.Controls.Add(Synchronisation);
            AdditionalParametersGroupBox.Controls.Add(SynchronisationLabel);
            AdditionalParametersGroupBox.Controls.Add(SensorType);
            AdditionalParametersGroupBox.Controls.Add(SensorTypeLabel);
            AdditionalParametersGroupBox.Controls.Add(FilterFrequency);
            AdditionalParametersGroupBox.Controls.Add(FilterFrequencyLabel);
            AdditionalParametersGroupBox.GroupBoxStyle = GroupBoxStyles.Header;
            AdditionalParametersGroupBox.Location = new System.Drawing.Point(12, 138);
            AdditionalParametersGroupBox.Name = "AdditionalParametersGroupBox";
            AdditionalParametersGroupBox.Size = new System.Drawing.Size(588, 144);
            AdditionalParametersGroupBox.TabIndex = 5;
            AdditionalParametersGroupBox.TabStop = false;
            AdditionalParametersGroupBox.Text = "Additional parameters label";
            // 
            // SyncOption
            // 
            SyncOption.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            SyncOption.DisplayContextMenu = true;
            SyncOption.FormattingEnabled = true;
            SyncOption.ImageList = null;
            SyncOption.ItemHeight = 12;
            SyncOption.Location = new System.Drawing.Point(204, 114);
            SyncOption.MaxDropDownItems = 12;
            SyncOption.MouseHover = false;
            SyncOption.MultiLanguageText = null;
            SyncOption.Name = "SyncOption";
            SyncOption.PromptText = null;
            SyncOption.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("SyncOption.SeparatorsList");
            SyncOption.ShowPromptText = false;
            SyncOption.ShowUnitText = false;
            SyncOption.Size = new System.Drawing.Size(294, 18);
            SyncOption.TabIndex = 4;
            SyncOption.Tag = "Configuration.CounterInputs.SyncOption_CounterInputs";
            SyncOption.UnitText = null;
            // 
            // SyncOptionLabel
            // 
            SyncOptionLabel.LabelLines = LabelLine.MultiLine;
            SyncOptionLabel.Location = new System.Drawing.Point(18, 114);
            SyncOptionLabel.Name = "SyncOptionLabel";
            SyncOptionLabel.SchemaType = SchemaType.Default;
            SyncOptionLabel.Size = new System.Drawing.Size(180, 18);
            SyncOptionLabel.Style = LabelStyle.Normal;
            SyncOptionLabel.TabIndex = 0;
            SyncOptionLabel.Tag = "Configuration.CounterInputs.SyncOption_CounterInputs?Label";
            SyncOptionLabel.Text = "Sync option label";
            SyncOptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrequencyCapture
            // 
            FrequencyCapture.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            FrequencyCapture.DisplayContextMenu = true;
            FrequencyCapture.FormattingEnabled = true;
            FrequencyCapture.ImageList = null;
            FrequencyCapture.ItemHeight = 12;
            FrequencyCapture.Location = new System.Drawing.Point(204, 114);
            FrequencyCapture.MaxDropDownItems = 12;
            FrequencyCapture.MouseHover = false;
            FrequencyCapture.MultiLanguageText = null;
            FrequencyCapture.Name = "FrequencyCapture";
            FrequencyCapture.PromptText = null;
            FrequencyCapture.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("FrequencyCapture.SeparatorsList");
            FrequencyCapture.ShowPromptText = false;
            FrequencyCapture.ShowUnitText = false;
            FrequencyCapture.Size = new System.Drawing.Size(294, 18);
            FrequencyCapture.TabIndex = 4;
            FrequencyCapture.Tag = "Configuration.CounterInputs.FrequencyCapture_CounterInputs";
            FrequencyCapture.UnitText = null;
            FrequencyCapture.Visible = false;
            // 
            // FrequencyCaptureLabel
            // 
            FrequencyCaptureLabel.LabelLines = LabelLine.MultiLine;
            FrequencyCaptureLabel.Location = new System.Drawing.Point(18, 114);
            FrequencyCaptureLabel.Name = "FrequencyCaptureLabel";
            FrequencyCaptureLabel.SchemaType = SchemaType.Default;
            FrequencyCaptureLabel.Size = new System.Drawing.Size(180, 18);
            FrequencyCaptureLabel.Style = LabelStyle.Normal;
            FrequencyCaptureLabel.TabIndex = 0;
            FrequencyCaptureLabel.Tag = "Configuration.CounterInputs.FrequencyCapture_CounterInputs?Label";
            FrequencyCaptureLabel.Text = "Sync option label";
            FrequencyCaptureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            FrequencyCaptureLabel.Visible = false;
            // 
            // InterfaceStandard
            // 
            InterfaceStandard.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            InterfaceStandard.DisplayContextMenu = true;
            InterfaceStandard.FormattingEnabled = true;
            InterfaceStandard.ImageList = null;
            InterfaceStandard.ItemHeight = 12;
            InterfaceStandard.Location = new System.Drawing.Point(204, 66);
            InterfaceStandard.MaxDropDownItems = 12;
            InterfaceStandard.MouseHover = false;
            InterfaceStandard.MultiLanguageText = null;
            InterfaceStandard.Name = "InterfaceStandard";
            InterfaceStandard.PromptText = null;
            InterfaceStandard.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("InterfaceStandard.SeparatorsList");
            InterfaceStandard.ShowPromptText = false;
            InterfaceStandard.ShowUnitText = false;
            InterfaceStandard.Size = new System.Drawing.Size(294, 18);
            InterfaceStandard.TabIndex = 4;
            InterfaceStandard.Tag = "Configuration.CounterInputs.InterfaceStandard";
            InterfaceStandard.UnitText = null;
            // 
            // InterfaceStandardLabel
            // 
            InterfaceStandardLabel.LabelLines = LabelLine.MultiLine;
            InterfaceStandardLabel.Location = new System.Drawing.Point(18, 66);
            InterfaceStandardLabel.Name = "InterfaceStandardLabel";
            InterfaceStandardLabel.SchemaType = SchemaType.Default;
            InterfaceStandardLabel.Size = new System.Drawing.Size(180, 18);
            InterfaceStandardLabel.Style = LabelStyle.Normal;
            InterfaceStandardLabel.TabIndex = 0;
            InterfaceStandardLabel.Tag = "Configuration.CounterInputs.InterfaceStandard?Label";
            InterfaceStandardLabel.Text = "Sync option label";
            InterfaceStandardLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Synchronisation
            // 
            Synchronisation.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            Synchronisation.DisplayContextMenu = true;
            Synchronisation.FormattingEnabled = true;
            Synchronisation.ImageList = null;
            Synchronisation.ItemHeight = 12;
            Synchronisation.Location = new System.Drawing.Point(204, 90);
            Synchronisation.MaxDropDownItems = 12;
            Synchronisation.MouseHover = false;
            Synchronisation.MultiLanguageText = null;
            Synchronisation.Name = "Synchronisation";
            Synchronisation.PromptText = null;
            Synchronisation.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("Synchronisation.SeparatorsList");
            Synchronisation.ShowPromptText = false;
            Synchronisation.ShowUnitText = false;
            Synchronisation.Size = new System.Drawing.Size(294, 18);
            Synchronisation.TabIndex = 3;
            Synchronisation.Tag = "Configuration.CounterInputs.SyncN";
            Synchronisation.UnitText = null;
            // 
            // SynchronisationLabel
            // 
            SynchronisationLabel.LabelLines = LabelLine.MultiLine;
            SynchronisationLabel.Location = new System.Drawing.Point(18, 90);
            SynchronisationLabel.Name = "SynchronisationLabel";
            SynchronisationLabel.SchemaType = SchemaType.Default;
            SynchronisationLabel.Size = new System.Drawing.Size(180, 18);
            SynchronisationLabel.Style = LabelStyle.Normal;
            SynchronisationLabel.TabIndex = 0;
            SynchronisationLabel.Tag = "Configuration.CounterInputs.SyncN?Label";
            SynchronisationLabel.Text = "Synchronisation with N signal label";
            SynchronisationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SensorType
            // 
            SensorType.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            SensorType.DisplayContextMenu = true;
            SensorType.FormattingEnabled = true;
            SensorType.ImageList = null;
            SensorType.ItemHeight = 12;
            SensorType.Location = new System.Drawing.Point(204, 66);
            SensorType.MaxDropDownItems = 12;
            SensorType.MouseHover = false;
            SensorType.MultiLanguageText = null;
            SensorType.Name = "SensorType";
            SensorType.PromptText = null;
            SensorType.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("SensorType.SeparatorsList");
            SensorType.ShowPromptText = false;
            SensorType.ShowUnitText = false;
            SensorType.Size = new System.Drawing.Size(294, 18);
            SensorType.TabIndex = 2;
            SensorType.Tag = "Configuration.CounterInputs.SensorType";
            SensorType.UnitText = null;
            SensorType.Visible = false;
            // 
            // SensorTypeLabel
            // 
            SensorTypeLabel.LabelLines = LabelLine.MultiLine;
            SensorTypeLabel.Location = new System.Drawing.Point(18, 66);
            SensorTypeLabel.Name = "SensorTypeLabel";
            SensorTypeLabel.SchemaType = SchemaType.Default;
            SensorTypeLabel.Size = new System.Drawing.Size(180, 18);
            SensorTypeLabel.Style = LabelStyle.Normal;
            SensorTypeLabel.TabIndex = 0;
            SensorTypeLabel.Tag = "Configuration.CounterInputs.SensorType?Label";
            SensorTypeLabel.Text = "Sensor type label";
            SensorTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            SensorTypeLabel.Visible = false;
            // 
            // FilterFrequency
            // 
            FilterFrequency.ComoBoxDropDownListWidth = ComboBoxDropDownListWidth.Auto;
            FilterFrequency.DisplayContextMenu = true;
            FilterFrequency.FormattingEnabled = true;
            FilterFrequency.ImageList = null;
            FilterFrequency.ItemHeight = 12;
            FilterFrequency.Location = new System.Drawing.Point(204, 42);
            FilterFrequency.MaxDropDownItems = 12;
            FilterFrequency.MouseHover = false;
            FilterFrequency.MultiLanguageText = null;
            FilterFrequency.Name = "FilterFrequency";
            FilterFrequency.PromptText = null;
            FilterFrequency.SeparatorsList = (System.Collections.Generic.List<int>)resources.GetObject("FilterFrequency.SeparatorsList");
            FilterFrequency.ShowPromptText = false;
            FilterFrequency.ShowUnitText = false;
            FilterFrequency.Size = new System.Drawing.Size(294, 18);
            FilterFrequency.TabIndex = 1;
            FilterFrequency.Tag = "Configuration.CounterInputs.FilterFrequency";
            FilterFrequency.UnitText = null;
            // 
            // FilterFrequencyLabel
            // 
            FilterFrequencyLabel.LabelLines = LabelLine.MultiLine;
            FilterFrequencyLabel.Location = new System.Drawing.Point(18, 42);
            FilterFrequencyLabel.Name = "FilterFrequencyLabel";
            FilterFrequencyLabel.SchemaType = SchemaType.Default;
            FilterFrequencyLabel.Size = new System.Drawing.Size(180, 18);
            FilterFrequencyLabel.Style = LabelStyle.Normal;
            FilterFrequencyLabel.TabIndex = 0;
            FilterFrequencyLabel.Tag = "Configuration.CounterInputs.FilterFrequency?Label";
            FilterFrequencyLabel.Text = "Filter frequency label";
            FilterFrequencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CounterInputs
            // 
            Controls.Add(AdditionalParametersGroupBox);
            Controls.Add(InputSignalsGroupBox);
            Name = "CounterInputs";
            Size = new System.Drawing.Size(588, 270);
            InputSignalsGroupBox.ResumeLayout(false);
            AdditionalParametersGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
