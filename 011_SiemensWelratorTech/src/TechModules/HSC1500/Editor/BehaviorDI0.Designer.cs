using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    partial class BehaviorDI0
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BehaviorDI0));

            this.FunctionOfDIGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.FilterTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.FunctionOfDILabel = new Siemens.Automation.UI.Controls.Label();
            this.FilterTime = new Siemens.Automation.UI.Controls.ComboBox();
            this.FunctionOfDI = new Siemens.Automation.UI.Controls.ComboBox();
            this.FunctionOptionsGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.CounterValueBehaviorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.SetStartValueAndContinueCounting = new Siemens.Automation.UI.Controls.RadioButton();
            this.ContinueCounting = new Siemens.Automation.UI.Controls.RadioButton();
            this.LevelSelectionGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.ActiveWithLowLevel = new Siemens.Automation.UI.Controls.RadioButton();
            this.ActiveWithHighLevel = new Siemens.Automation.UI.Controls.RadioButton();
            this.SyncOption = new Siemens.Automation.UI.Controls.ComboBox();
            this.EdgeSelection = new Siemens.Automation.UI.Controls.ComboBox();
            this.SyncOptionLabel = new Siemens.Automation.UI.Controls.Label();
            this.FrequencyCapture = new Siemens.Automation.UI.Controls.ComboBox();
            this.FrequencyCaptureLabel = new Siemens.Automation.UI.Controls.Label();
            this.EdgeSelectionLabel = new Siemens.Automation.UI.Controls.Label();

            this.FunctionOfDIGroupBox.SuspendLayout();
            this.FunctionOptionsGroupBox.SuspendLayout();
            this.CounterValueBehaviorGroupBox.SuspendLayout();
            this.LevelSelectionGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // FunctionOfDIGroupBox
            //
            this.FunctionOfDIGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.FunctionOfDIGroupBox.Controls.Add(this.FilterTimeLabel);
            this.FunctionOfDIGroupBox.Controls.Add(this.FunctionOfDILabel);
            this.FunctionOfDIGroupBox.Controls.Add(this.FilterTime);
            this.FunctionOfDIGroupBox.Controls.Add(this.FunctionOfDI);
            this.FunctionOfDIGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NameWithValue;
            this.FunctionOfDIGroupBox.Location = new System.Drawing.Point(12, 12);
            this.FunctionOfDIGroupBox.Name = "FunctionOfDIGroupBox";
            this.FunctionOfDIGroupBox.AccessibleName = "FunctionOfDIGroupBox";
            this.FunctionOfDIGroupBox.Size = new System.Drawing.Size(588, 96);
            this.FunctionOfDIGroupBox.TabIndex = 1;
            this.FunctionOfDIGroupBox.TabStop = false;
            this.FunctionOfDIGroupBox.Text = "Function of DI 0 label";
            //
            // FilterTimeLabel
            //
            this.FilterTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.FilterTimeLabel.Location = new System.Drawing.Point(18, 66);
            this.FilterTimeLabel.Name = "FilterTimeLabel";
            this.FilterTimeLabel.AccessibleName = "FilterTimeLabel";
            this.FilterTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.FilterTimeLabel.Size = new System.Drawing.Size(180, 18);
            this.FilterTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.FilterTimeLabel.TabIndex = 1;
            this.FilterTimeLabel.Tag = "Configuration.FiltertimeDI?Label";
            this.FilterTimeLabel.Text = "Filter time label";
            this.FilterTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FunctionOfDILabel
            //
            this.FunctionOfDILabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.FunctionOfDILabel.Location = new System.Drawing.Point(18, 42);
            this.FunctionOfDILabel.Name = "FunctionOfDILabel";
            this.FunctionOfDILabel.AccessibleName = "FunctionOfDILabel";
            this.FunctionOfDILabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.FunctionOfDILabel.Size = new System.Drawing.Size(180, 18);
            this.FunctionOfDILabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.FunctionOfDILabel.TabIndex = 1;
            this.FunctionOfDILabel.Tag = "Configuration.BehaviorDI0.FunctionDI?Label";
            this.FunctionOfDILabel.Text = "Set function of DI label";
            this.FunctionOfDILabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FilterTime
            //
            this.FilterTime.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoWidth;
            this.FilterTime.DisplayContextMenu = true;
            this.FilterTime.ImageList = null;
            this.FilterTime.ItemHeight = 12;
            this.FilterTime.Location = new System.Drawing.Point(204, 66);
            this.FilterTime.MaxDropDownItems = 12;
            this.FilterTime.MouseHover = false;
            this.FilterTime.MultiLanguageText = null;
            this.FilterTime.Name = "FilterTime";
            this.FilterTime.AccessibleName = "FilterTime";
            this.FilterTime.PromptText = null;
            this.FilterTime.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FilterTime.SeparatorsList")));
            this.FilterTime.ShowPromptText = false;
            this.FilterTime.ShowUnitText = false;
            this.FilterTime.Size = new System.Drawing.Size(294, 18);
            this.FilterTime.TabIndex = 1;
            this.FilterTime.Tag = "FiltertimeSwitchDI0";
            this.FilterTime.UnitText = null;
            //
            // FunctionOfDI
            //
            this.FunctionOfDI.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoWidth;
            this.FunctionOfDI.DisplayContextMenu = true;
            this.FunctionOfDI.ImageList = null;
            this.FunctionOfDI.ItemHeight = 12;
            this.FunctionOfDI.Location = new System.Drawing.Point(204, 42);
            this.FunctionOfDI.MaxDropDownItems = 12;
            this.FunctionOfDI.MouseHover = false;
            this.FunctionOfDI.MultiLanguageText = null;
            this.FunctionOfDI.Name = "FunctionOfDI";
            this.FunctionOfDI.AccessibleName = "FunctionOfDI";
            this.FunctionOfDI.PromptText = null;
            this.FunctionOfDI.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FunctionOfDI.SeparatorsList")));
            this.FunctionOfDI.ShowPromptText = false;
            this.FunctionOfDI.ShowUnitText = false;
            this.FunctionOfDI.Size = new System.Drawing.Size(294, 18);
            this.FunctionOfDI.TabIndex = 0;
            this.FunctionOfDI.Tag = "Configuration.BehaviorDI0.FunctionDI";
            this.FunctionOfDI.UnitText = null;
            //
            // FunctionOptionsGroupBox
            //
            this.FunctionOptionsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.FunctionOptionsGroupBox.Controls.Add(this.CounterValueBehaviorGroupBox);
            this.FunctionOptionsGroupBox.Controls.Add(this.LevelSelectionGroupBox);
            this.FunctionOptionsGroupBox.Controls.Add(this.SyncOption);
            this.FunctionOptionsGroupBox.Controls.Add(this.EdgeSelection);
            this.FunctionOptionsGroupBox.Controls.Add(this.SyncOptionLabel);
            this.FunctionOptionsGroupBox.Controls.Add(this.FrequencyCapture);
            this.FunctionOptionsGroupBox.Controls.Add(this.FrequencyCaptureLabel);
            this.FunctionOptionsGroupBox.Controls.Add(this.EdgeSelectionLabel);
            this.FunctionOptionsGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NameWithValue;
            this.FunctionOptionsGroupBox.Location = new System.Drawing.Point(12, 114);
            this.FunctionOptionsGroupBox.Name = "FunctionOptionsGroupBox";
            this.FunctionOptionsGroupBox.AccessibleName = "FunctionOptionsGroupBox";
            this.FunctionOptionsGroupBox.Size = new System.Drawing.Size(588, 288);
            this.FunctionOptionsGroupBox.TabIndex = 2;
            this.FunctionOptionsGroupBox.TabStop = false;
            this.FunctionOptionsGroupBox.Text = "Function options label";
            //
            // CounterValueBehaviorGroupBox
            //
            this.CounterValueBehaviorGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.CounterValueBehaviorGroupBox.Controls.Add(this.SetStartValueAndContinueCounting);
            this.CounterValueBehaviorGroupBox.Controls.Add(this.ContinueCounting);
            this.CounterValueBehaviorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NameWithValue;
            this.CounterValueBehaviorGroupBox.Location = new System.Drawing.Point(12, 186);
            this.CounterValueBehaviorGroupBox.Name = "CounterValueBehaviorGroupBox";
            this.CounterValueBehaviorGroupBox.AccessibleName = "CounterValueBehaviorGroupBox";
            this.CounterValueBehaviorGroupBox.Size = new System.Drawing.Size(564, 90);
            this.CounterValueBehaviorGroupBox.TabIndex = 5;
            this.CounterValueBehaviorGroupBox.TabStop = false;
            this.CounterValueBehaviorGroupBox.Text = "Behavior of counter value for capture label";
            //
            // SetStartValueAndContinueCounting
            //
            this.SetStartValueAndContinueCounting.AreaRectangle = new System.Drawing.Rectangle(0, 0, 293, 18);
            this.SetStartValueAndContinueCounting.AutoSize = false;
            this.SetStartValueAndContinueCounting.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.SetStartValueAndContinueCounting.Location = new System.Drawing.Point(192, 60);
            this.SetStartValueAndContinueCounting.Name = "SetStartValueAndContinueCounting";
            this.SetStartValueAndContinueCounting.AccessibleName = "SetStartValueAndContinueCounting";
            this.SetStartValueAndContinueCounting.Size = new System.Drawing.Size(366, 18);
            this.SetStartValueAndContinueCounting.TabIndex = 7;
            this.SetStartValueAndContinueCounting.TabStop = true;
            this.SetStartValueAndContinueCounting.Tag = "Configuration.BehaviorDI0.CaptureEvent##True";
            this.SetStartValueAndContinueCounting.Text = "Set to start value and continue counting label";
            this.SetStartValueAndContinueCounting.UseVisualStyleBackColor = true;
            //
            // ContinueCounting
            //
            this.ContinueCounting.AreaRectangle = new System.Drawing.Rectangle(0, 0, 174, 18);
            this.ContinueCounting.AutoSize = false;
            this.ContinueCounting.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.ContinueCounting.Location = new System.Drawing.Point(192, 36);
            this.ContinueCounting.Name = "ContinueCounting";
            this.ContinueCounting.AccessibleName = "ContinueCounting";
            this.ContinueCounting.Size = new System.Drawing.Size(366, 18);
            this.ContinueCounting.TabIndex = 6;
            this.ContinueCounting.TabStop = true;
            this.ContinueCounting.Tag = "Configuration.BehaviorDI0.CaptureEvent##False";
            this.ContinueCounting.Text = "Continue counting label";
            this.ContinueCounting.UseVisualStyleBackColor = true;
            //
            // LevelSelectionGroupBox
            //
            this.LevelSelectionGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.LevelSelectionGroupBox.Controls.Add(this.ActiveWithLowLevel);
            this.LevelSelectionGroupBox.Controls.Add(this.ActiveWithHighLevel);
            this.LevelSelectionGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NameWithValue;
            this.LevelSelectionGroupBox.Location = new System.Drawing.Point(12, 90);
            this.LevelSelectionGroupBox.Name = "LevelSelectionGroupBox";
            this.LevelSelectionGroupBox.AccessibleName = "LevelSelectionGroupBox";
            this.LevelSelectionGroupBox.Size = new System.Drawing.Size(564, 90);
            this.LevelSelectionGroupBox.TabIndex = 4;
            this.LevelSelectionGroupBox.TabStop = false;
            this.LevelSelectionGroupBox.Tag = "";
            this.LevelSelectionGroupBox.Text = "Level selection label";
            //
            // ActiveWithLowLevel
            //
            this.ActiveWithLowLevel.AreaRectangle = new System.Drawing.Rectangle(0, 0, 184, 18);
            this.ActiveWithLowLevel.AutoSize = false;
            this.ActiveWithLowLevel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.ActiveWithLowLevel.Location = new System.Drawing.Point(192, 60);
            this.ActiveWithLowLevel.Name = "ActiveWithLowLevel";
            this.ActiveWithLowLevel.AccessibleName = "ActiveWithLowLevel";
            this.ActiveWithLowLevel.Size = new System.Drawing.Size(366, 18);
            this.ActiveWithLowLevel.TabIndex = 5;
            this.ActiveWithLowLevel.TabStop = true;
            this.ActiveWithLowLevel.Tag = "Configuration.BehaviorDI0.LevelSelection##True";
            this.ActiveWithLowLevel.Text = "Active with low level label";
            this.ActiveWithLowLevel.UseVisualStyleBackColor = true;
            //
            // ActiveWithHighLevel
            //
            this.ActiveWithHighLevel.AreaRectangle = new System.Drawing.Rectangle(0, 0, 189, 18);
            this.ActiveWithHighLevel.AutoSize = false;
            this.ActiveWithHighLevel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.ActiveWithHighLevel.Location = new System.Drawing.Point(192, 36);
            this.ActiveWithHighLevel.Name = "ActiveWithHighLevel";
            this.ActiveWithHighLevel.AccessibleName = "ActiveWithHighLevel";
            this.ActiveWithHighLevel.Size = new System.Drawing.Size(366, 18);
            this.ActiveWithHighLevel.TabIndex = 4;
            this.ActiveWithHighLevel.TabStop = true;
            this.ActiveWithHighLevel.Tag = "Configuration.BehaviorDI0.LevelSelection##False";
            this.ActiveWithHighLevel.Text = "Active with high level label";
            this.ActiveWithHighLevel.UseVisualStyleBackColor = true;
            //
            // SyncOption
            //
            this.SyncOption.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoWidth;
            this.SyncOption.DisplayContextMenu = true;
            this.SyncOption.ImageList = null;
            this.SyncOption.ItemHeight = 12;
            this.SyncOption.Location = new System.Drawing.Point(204, 60);
            this.SyncOption.MaxDropDownItems = 12;
            this.SyncOption.MouseHover = false;
            this.SyncOption.MultiLanguageText = null;
            this.SyncOption.Name = "SyncOption";
            this.SyncOption.AccessibleName = "SyncOption";
            this.SyncOption.PromptText = null;
            this.SyncOption.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("SyncOption.SeparatorsList")));
            this.SyncOption.ShowPromptText = false;
            this.SyncOption.ShowUnitText = false;
            this.SyncOption.Size = new System.Drawing.Size(294, 18);
            this.SyncOption.TabIndex = 3;
            this.SyncOption.Tag = "Configuration.CounterInputs.SyncOption_BehaviorDI0";
            this.SyncOption.UnitText = null;
            //
            // EdgeSelection
            //
            this.EdgeSelection.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoWidth;
            this.EdgeSelection.DisplayContextMenu = true;
            this.EdgeSelection.ImageList = null;
            this.EdgeSelection.ItemHeight = 12;
            this.EdgeSelection.Location = new System.Drawing.Point(204, 36);
            this.EdgeSelection.MaxDropDownItems = 12;
            this.EdgeSelection.MouseHover = false;
            this.EdgeSelection.MultiLanguageText = null;
            this.EdgeSelection.Name = "EdgeSelection";
            this.EdgeSelection.AccessibleName = "EdgeSelection";
            this.EdgeSelection.PromptText = null;
            this.EdgeSelection.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("EdgeSelection.SeparatorsList")));
            this.EdgeSelection.ShowPromptText = false;
            this.EdgeSelection.ShowUnitText = false;
            this.EdgeSelection.Size = new System.Drawing.Size(294, 18);
            this.EdgeSelection.TabIndex = 2;
            this.EdgeSelection.Tag = "Configuration.BehaviorDI0.EdgeSelection";
            this.EdgeSelection.UnitText = null;
            //
            // SyncOptionLabel
            //
            this.SyncOptionLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.SyncOptionLabel.Location = new System.Drawing.Point(18, 60);
            this.SyncOptionLabel.Name = "SyncOptionLabel";
            this.SyncOptionLabel.AccessibleName = "SyncOptionLabel";
            this.SyncOptionLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.SyncOptionLabel.Size = new System.Drawing.Size(180, 18);
            this.SyncOptionLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.SyncOptionLabel.TabIndex = 1;
            this.SyncOptionLabel.Tag = "Configuration.CounterInputs.SyncOption_BehaviorDI0?Label";
            this.SyncOptionLabel.Text = "Sync option label";
            this.SyncOptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FrequencyCapture
            //
            this.FrequencyCapture.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.AutoWidth;
            this.FrequencyCapture.DisplayContextMenu = true;
            this.FrequencyCapture.ImageList = null;
            this.FrequencyCapture.ItemHeight = 12;
            this.FrequencyCapture.Location = new System.Drawing.Point(204, 60);
            this.FrequencyCapture.MaxDropDownItems = 12;
            this.FrequencyCapture.MouseHover = false;
            this.FrequencyCapture.MultiLanguageText = null;
            this.FrequencyCapture.Name = "FrequencyCapture";
            this.FrequencyCapture.AccessibleName = "FrequencyCapture";
            this.FrequencyCapture.PromptText = null;
            this.FrequencyCapture.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FrequencyCapture.SeparatorsList")));
            this.FrequencyCapture.ShowPromptText = false;
            this.FrequencyCapture.ShowUnitText = false;
            this.FrequencyCapture.Size = new System.Drawing.Size(294, 18);
            this.FrequencyCapture.TabIndex = 3;
            this.FrequencyCapture.Tag = "Configuration.CounterInputs.FrequencyCapture_BehaviorDI0";
            this.FrequencyCapture.UnitText = null;
            this.FrequencyCapture.Visible = false;
            //
            // FrequencyCaptureLabel
            //
            this.FrequencyCaptureLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.FrequencyCaptureLabel.Location = new System.Drawing.Point(18, 60);
            this.FrequencyCaptureLabel.Name = "FrequencyCaptureLabel";
            this.FrequencyCaptureLabel.AccessibleName = "FrequencyCaptureLabel";
            this.FrequencyCaptureLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.FrequencyCaptureLabel.Size = new System.Drawing.Size(180, 18);
            this.FrequencyCaptureLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.FrequencyCaptureLabel.TabIndex = 1;
            this.FrequencyCaptureLabel.Tag = "Configuration.CounterInputs.FrequencyCapture_BehaviorDI0?Label";
            this.FrequencyCaptureLabel.Text = "Sync option label";
            this.FrequencyCaptureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FrequencyCaptureLabel.Visible = false;
            //
            // EdgeSelectionLabel
            //
            this.EdgeSelectionLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Line;
            this.EdgeSelectionLabel.Location = new System.Drawing.Point(18, 36);
            this.EdgeSelectionLabel.Name = "EdgeSelectionLabel";
            this.EdgeSelectionLabel.AccessibleName = "EdgeSelectionLabel";
            this.EdgeSelectionLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.None;
            this.EdgeSelectionLabel.Size = new System.Drawing.Size(180, 18);
            this.EdgeSelectionLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.EdgeSelectionLabel.TabIndex = 1;
            this.EdgeSelectionLabel.Tag = "Configuration.BehaviorDI0.EdgeSelection?Label";
            this.EdgeSelectionLabel.Text = "Edge selection for capture label";
            this.EdgeSelectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // BehaviorDI0
            //
            this.Controls.Add(this.FunctionOptionsGroupBox);
            this.Controls.Add(this.FunctionOfDIGroupBox);
            this.Name = "BehaviorDI0";
            this.Size = new System.Drawing.Size(504, 390);
            this.FunctionOfDIGroupBox.ResumeLayout(false);
            this.FunctionOptionsGroupBox.ResumeLayout(false);
            this.CounterValueBehaviorGroupBox.ResumeLayout(false);
            this.CounterValueBehaviorGroupBox.PerformLayout();
            this.LevelSelectionGroupBox.ResumeLayout(false);
            this.LevelSelectionGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private Siemens.Automation.UI.Controls.GroupBox FunctionOfDIGroupBox;
        private Siemens.Automation.UI.Controls.Label FilterTimeLabel;
        private Siemens.Automation.UI.Controls.Label FunctionOfDILabel;
        private Siemens.Automation.UI.Controls.ComboBox FunctionOfDI;
        private Siemens.Automation.UI.Controls.ComboBox FilterTime;
        private Siemens.Automation.UI.Controls.GroupBox FunctionOptionsGroupBox;
        private Siemens.Automation.UI.Controls.Label SyncOptionLabel;
        private Siemens.Automation.UI.Controls.Label EdgeSelectionLabel;
        private Siemens.Automation.UI.Controls.ComboBox SyncOption;
        private Siemens.Automation.UI.Controls.ComboBox FrequencyCapture;
        private Siemens.Automation.UI.Controls.Label FrequencyCaptureLabel;
        private Siemens.Automation.UI.Controls.ComboBox EdgeSelection;
        private Siemens.Automation.UI.Controls.GroupBox LevelSelectionGroupBox;
        private Siemens.Automation.UI.Controls.RadioButton ActiveWithLowLevel;
        private Siemens.Automation.UI.Controls.RadioButton ActiveWithHighLevel;
        private Siemens.Automation.UI.Controls.GroupBox CounterValueBehaviorGroupBox;
        private Siemens.Automation.UI.Controls.RadioButton SetStartValueAndContinueCounting;
        private Siemens.Automation.UI.Controls.RadioButton ContinueCounting;
    }
}
