/*
 * A spacer control that shows a one-pixel-wide separator image inside a control sized just to fit
 * it, with no behavior beyond layout.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.UI.Controls;





namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    /// <summary>
    /// CommonButtonControl including a PictureBox with separating line
    /// </summary>
    internal class SeparatorControl : CommonButtonControl
    {
        #region private, const fieldFields
        private const string s_PictureBox = "Separator";
        private const string s_SeparatorControl = "control_Separator";
        #endregion

        #region private field
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the separator image; created and sized in InitializeComponent.
        /// </summary>
        private Automation.UI.Controls.PictureBox m_Separator;
        #endregion

        #region constructor

        /// <summary>
        /// Creates the separator control.
        /// </summary>
        public SeparatorControl(IServiceProvider serviceProvider, IDlcManager dlcManager)
            : base(dlcManager, serviceProvider)
        {
            // The picture box is 1 by 23 and shows the separator icon as a bitmap; the control is
            // one pixel larger each way, giving 2 by 24.
            InitializeComponent();
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose and only if one exists, then lets
            // the base class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the separator control.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Separator = new Automation.UI.Controls.PictureBox();
            SuspendLayout();

            //
            // m_Separator
            //
            this.m_Separator.Name = s_PictureBox;
            this.m_Separator.Size = new Size(1, 23);
            this.m_Separator.Image = ClientEditor.Separator.ToBitmap();
            //
            // SeparatorControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_Separator);
            Name = s_SeparatorControl;
            Size = new Size((this.m_Separator.Width + 1), (this.m_Separator.Height + 1));

            ResumeLayout(false);
        }
        #endregion
    }
}
