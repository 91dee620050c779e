/*
 * Builds a header strip with a labelled update-time combo box and Start and Stop trace buttons.
 * Both buttons are placed at the same location, 294,12, with the same 66 by 18 size, so they
 * occupy one spot in the layout.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Label = Siemens.Automation.UI.Controls.Label;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning
{
    /// <summary>
    /// ContC header control
    /// </summary>
    public class Header : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Button StartTraceButton;

        private Label LBAktualisierungszeit;

        private ComboBox ComboAktualisierungszeit;

        private Button StopTraceButton;

        public Header()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Überschreibt den stdmäßigen Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button icons are loaded from the Header resources by control-name keys. Layout stays
        /// suspended until all four controls have been added.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Header));
            this.StartTraceButton = new Button();
            this.LBAktualisierungszeit = new Label();
            this.ComboAktualisierungszeit = new ComboBox();
            this.StopTraceButton = new Button();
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
            this.StartTraceButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Normal;
            this.StartTraceButton.Size = new System.Drawing.Size(66, 18);
            this.StartTraceButton.TabIndex = 3;
            this.StartTraceButton.Tag = "StartTrace";
            this.StartTraceButton.Text = "Start";
            this.StartTraceButton.UseVisualStyleBackColor = false;
            // 
            // LBAktualisierungszeit
            // 
            this.LBAktualisierungszeit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.LBAktualisierungszeit.Location = new System.Drawing.Point(6, 12);
            this.LBAktualisierungszeit.Name = "LBAktualisierungszeit";
            this.LBAktualisierungszeit.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Default;
            this.LBAktualisierungszeit.Size = new System.Drawing.Size(158, 18);
            this.LBAktualisierungszeit.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.LBAktualisierungszeit.TabIndex = 1;
            this.LBAktualisierungszeit.Tag = "CycleTime?Label";
            this.LBAktualisierungszeit.Text = "Aktualisierungszeit";
            this.LBAktualisierungszeit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboAktualisierungszeit
            // 
            this.ComboAktualisierungszeit.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.ComboBoxWithTwoLanes;
            this.ComboAktualisierungszeit.DisplayContextMenu = true;
            this.ComboAktualisierungszeit.FormattingEnabled = true;
            this.ComboAktualisierungszeit.ImageList = null;
            this.ComboAktualisierungszeit.ItemHeight = 12;
            this.ComboAktualisierungszeit.Location = new System.Drawing.Point(168, 12);
            this.ComboAktualisierungszeit.MaxDropDownItems = 12;
            this.ComboAktualisierungszeit.MouseHover = false;
            this.ComboAktualisierungszeit.MultiLanguageText = null;
            this.ComboAktualisierungszeit.Name = "ComboAktualisierungszeit";
            this.ComboAktualisierungszeit.PromptText = null;
            this.ComboAktualisierungszeit.SeparatorsList = null;
            this.ComboAktualisierungszeit.ShowPromptText = false;
            this.ComboAktualisierungszeit.ShowUnitText = false;
            this.ComboAktualisierungszeit.Size = new System.Drawing.Size(119, 18);
            this.ComboAktualisierungszeit.TabIndex = 2;
            this.ComboAktualisierungszeit.Tag = "CycleTime";
            this.ComboAktualisierungszeit.UnitText = null;
            // 
            // StopTraceButton
            // 
            this.StopTraceButton.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconDisabled")));
            this.StopTraceButton.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconDown")));
            this.StopTraceButton.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconNormal")));
            this.StopTraceButton.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("StopTraceButton.IconOver")));
            this.StopTraceButton.Location = new System.Drawing.Point(294, 12);
            this.StopTraceButton.Name = "StopTraceButton";
            this.StopTraceButton.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.Normal;
            this.StopTraceButton.Size = new System.Drawing.Size(66, 18);
            this.StopTraceButton.TabIndex = 4;
            this.StopTraceButton.Tag = "StopTrace";
            this.StopTraceButton.Text = "Stop";
            this.StopTraceButton.UseVisualStyleBackColor = false;
            // 
            // Header
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.StopTraceButton);
            this.Controls.Add(this.ComboAktualisierungszeit);
            this.Controls.Add(this.LBAktualisierungszeit);
            this.Controls.Add(this.StartTraceButton);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(933, 39);
            this.ResumeLayout(false);
        }
    }
}
