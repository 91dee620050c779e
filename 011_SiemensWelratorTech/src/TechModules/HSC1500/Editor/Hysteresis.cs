/*
 * Edits a single hysteresis value. A group box holds a text box whose tag binds it to
 * Configuration.Hysteresis and a label whose tag binds it to the matching "?Label" entry. The
 * constructor builds the controls and then replaces the designer's placeholder headline with a
 * localized one.
 */
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Hysteresis
    /// </summary>
    public class Hysteresis : UserControl
    {
        #region Private attributes

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly IContainer components = null;
        private GroupBox HysteresisGroupBox;
        private Label HysteresisLabel;
        private TextBox HysteresisValue;

        #endregion

        #region C'Tor, D'Tor

        /// <summary>
        /// Default constructor
        /// </summary>
        public Hysteresis()
        {
            // Creates the controls that the next line dereferences, so it must come first.
            InitializeComponent();

            // Replaces the placeholder Text set in InitializeComponent with the localized
            // headline.
            HysteresisGroupBox.MultiLanguageText = new MultiLanguageString("Text_Hysteresis_Capture", typeof(CommonResource));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned beyond null, so only base.Dispose does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HysteresisGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.HysteresisValue = new Siemens.Automation.UI.Controls.TextBox();
            this.HysteresisLabel = new Siemens.Automation.UI.Controls.Label();
            this.HysteresisGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HysteresisValue)).BeginInit();
            this.SuspendLayout();
            // 
            // HysteresisGroupBox
            // 
            this.HysteresisGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HysteresisGroupBox.Controls.Add(this.HysteresisValue);
            this.HysteresisGroupBox.Controls.Add(this.HysteresisLabel);
            this.HysteresisGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.HeadlineAndFrame;
            this.HysteresisGroupBox.Location = new System.Drawing.Point(12, 12);
            this.HysteresisGroupBox.Name = "HysteresisGroupBox";
            this.HysteresisGroupBox.Size = new System.Drawing.Size(588, 72);
            this.HysteresisGroupBox.TabIndex = 0;
            this.HysteresisGroupBox.TabStop = false;
            this.HysteresisGroupBox.Text = "Set the hysteresis range label";
            // 
            // HysteresisValue
            // 
            this.HysteresisValue.Location = new System.Drawing.Point(204, 42);
            this.HysteresisValue.Name = "HysteresisValue";
            this.HysteresisValue.ShouldValidateValue = true;
            this.HysteresisValue.Size = new System.Drawing.Size(294, 18);
            this.HysteresisValue.TabIndex = 5;
            this.HysteresisValue.Tag = "Configuration.Hysteresis";
            this.HysteresisValue.Text = "";
            // 
            // HysteresisLabel
            // 
            this.HysteresisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DiagonalSolidLine;
            this.HysteresisLabel.Location = new System.Drawing.Point(18, 42);
            this.HysteresisLabel.Name = "HysteresisLabel";
            this.HysteresisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.End;
            this.HysteresisLabel.Size = new System.Drawing.Size(180, 18);
            this.HysteresisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.HysteresisLabel.TabIndex = 3;
            this.HysteresisLabel.Tag = "Configuration.Hysteresis?Label";
            this.HysteresisLabel.Text = "Hysteresis (in increments) label";
            this.HysteresisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Hysteresis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.HysteresisGroupBox);
            this.Name = "Hysteresis";
            this.Size = new System.Drawing.Size(588, 72);
            this.HysteresisGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HysteresisValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
