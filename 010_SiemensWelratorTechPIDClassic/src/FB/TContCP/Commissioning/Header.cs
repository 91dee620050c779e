/*
 * Builds a fixed-size commissioning header strip with a cycle-time label, a cycle-time combo box
 * and Start and Stop trace buttons. The constructor lays these out through InitializeComponent.
 * The button icons and the combo box separator list are read from the control's resource file.
 */
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Button=Siemens.Automation.UI.Controls.Button;
using ComboBox=Siemens.Automation.UI.Controls.ComboBox;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Commissioning
{
    /// <summary>
    /// View of Dlc named Header
    /// </summary>
    public class Header : UserControl
    {
        #region UserControl Members

        private IContainer components;

        #endregion

        /// <summary>
        /// The Start and Stop buttons share location (294, 12) and size 66x18, so they sit on top
        /// of each other.
        /// </summary>
        private Button StartTraceButton;
        private Label CycleTimeLabel;
        private ComboBox CycleTimeComboBox;
        private Button StopTraceButton;

        public Header()
        {
            // Creates and places the four child controls.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Header));
            StartTraceButton = new Siemens.Automation.UI.Controls.Button();
            CycleTimeLabel = new Siemens.Automation.UI.Controls.Label();
            CycleTimeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
            StopTraceButton = new Siemens.Automation.UI.Controls.Button();
            this.SuspendLayout();
            // 
            // StartTraceButton
            // 
            this.StartTraceButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("StartTraceButton.IconDisabled")));
            this.StartTraceButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("StartTraceButton.IconDown")));
            this.StartTraceButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("StartTraceButton.IconNormal")));
            this.StartTraceButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("StartTraceButton.IconOver")));
            this.StartTraceButton.Location = new System.Drawing.Point(294, 12);
            this.StartTraceButton.Name = "StartTraceButton";
            this.StartTraceButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.DontShowIcon;
            this.StartTraceButton.Size = new System.Drawing.Size(66, 18);
            this.StartTraceButton.TabIndex = 3;
            this.StartTraceButton.Tag = "StartTrace";
            this.StartTraceButton.Text = "Start";
            this.StartTraceButton.UseVisualStyleBackColor = false;
            // 
            // CycleTimeLabel
            // 
            this.CycleTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.OneLine;
            this.CycleTimeLabel.Location = new System.Drawing.Point(6, 12);
            this.CycleTimeLabel.Name = "CycleTimeLabel";
            this.CycleTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.GlobalApp;
            this.CycleTimeLabel.Size = new System.Drawing.Size(158, 18);
            this.CycleTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.CommissioningLabel;
            this.CycleTimeLabel.TabIndex = 1;
            this.CycleTimeLabel.Tag = "CycleTime?Label";
            this.CycleTimeLabel.Text = "Aktualisierungszeit";
            this.CycleTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CycleTimeComboBox
            // 
            this.CycleTimeComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.LargeSize;
            this.CycleTimeComboBox.DisplayContextMenu = true;
            this.CycleTimeComboBox.FormattingEnabled = true;
            this.CycleTimeComboBox.ImageList = null;
            this.CycleTimeComboBox.ItemHeight = 12;
            this.CycleTimeComboBox.Location = new System.Drawing.Point(168, 12);
            this.CycleTimeComboBox.MaxDropDownItems = 12;
            this.CycleTimeComboBox.MouseHover = false;
            this.CycleTimeComboBox.MultiLanguageText = null;
            this.CycleTimeComboBox.Name = "CycleTimeComboBox";
            this.CycleTimeComboBox.PromptText = null;
            this.CycleTimeComboBox.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("CycleTimeComboBox.SeparatorsList")));
            this.CycleTimeComboBox.ShowPromptText = false;
            this.CycleTimeComboBox.ShowUnitText = false;
            this.CycleTimeComboBox.Size = new System.Drawing.Size(119, 18);
            this.CycleTimeComboBox.TabIndex = 2;
            this.CycleTimeComboBox.Tag = "CycleTime";
            this.CycleTimeComboBox.UnitText = null;
            // 
            // StopTraceButton
            // 
            this.StopTraceButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconDisabled")));
            this.StopTraceButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconDown")));
            this.StopTraceButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconNormal")));
            this.StopTraceButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconOver")));
            this.StopTraceButton.Location = new System.Drawing.Point(294, 12);
            this.StopTraceButton.Name = "StopTraceButton";
            this.StopTraceButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.DontShowIcon;
            this.StopTraceButton.Size = new System.Drawing.Size(66, 18);
            this.StopTraceButton.TabIndex = 5;
            this.StopTraceButton.Tag = "StopTrace";
            this.StopTraceButton.Text = "Stop";
            this.StopTraceButton.UseVisualStyleBackColor = false;
            // 
            // Header
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.StopTraceButton);
            this.Controls.Add(this.CycleTimeComboBox);
            this.Controls.Add(this.CycleTimeLabel);
            this.Controls.Add(this.StartTraceButton);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(933, 39);
            this.ResumeLayout(false);
        }
    }
}
