/*
 * A fixed-size panel control holding one button that opens the online access dialog. The
 * constructor takes the button panel and the payload provider from the service provider and wraps
 * the panel in a ButtonPanelLogic before building the button. A click passes the payload provider
 * to the logic's OpenDialogFrame, which shows the dialog and updates the panel on OK.
 */
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls;
using System;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    /// <summary>
    /// CommonButtonControl including the online access button
    /// </summary>
    internal class OnlineAccessButtonControl : CommonButtonControl
    {
        #region private, const fieldFields
        /// <summary>
        /// Control names given to the button and to this control during initialization.
        /// </summary>
        private const string s_OnlineAccessButton = "OnlineAccessButton";
        private const string s_OnlineAccessButtonAccessibleName = "control_OnlineAccess";
        private const string s_OnlineAccessButtonControl = "control_OnlineAccessButton";
        private const string s_OnlineAccessButtonClicked = "OpcUaClientEditor.OnlineAccess";
        #endregion

        #region private field
        private readonly IButtonPanelLogic m_ButtonPanelLogic;
        private readonly IOnlineAccessPayloadProvider m_OnlineAccessPayloadProvider;
        private System.ComponentModel.IContainer components;
        private Automation.UI.Controls.Button m_OnlineAccessButton;
        #endregion

        #region constructor

        /// <summary>
        /// Default Constructor of CommonButtonControl creating the related button
        /// </summary>
        public OnlineAccessButtonControl(IServiceProvider serviceProvider, IDlcManager dlcManager)
            : base(dlcManager, serviceProvider)
        {
            IButtonPanel buttonPanel = serviceProvider.GetService(typeof(IButtonPanel)) as IButtonPanel;
            // May be null; it is passed unchanged to OpenDialogFrame on each click.
            m_OnlineAccessPayloadProvider = serviceProvider.GetService(typeof(IOnlineAccessPayloadProvider)) as IOnlineAccessPayloadProvider;
            // Created before InitializeComponent wires the click handler, so every click has logic
            // to call.
            m_ButtonPanelLogic = new ButtonPanelLogic(buttonPanel);

            // The button is 20 high and as wide as its localized label plus 12, and the control is
            // one larger each way; for example, a label measuring 80.4 gives a button 92 wide and
            // a control 93 by 21.
            InitializeComponent();
        }
        #endregion
        #region public properties
        /// <summary>
        /// Exposes the inner button so other code can reach it directly.
        /// </summary>
        public Automation.UI.Controls.Button Button
        {
            get { return m_OnlineAccessButton; }
        }
        #endregion

        #region private methods
        /// <summary>
        /// On click action performed for "OnlineAccess" button.
        /// </summary>
        private void OnlineAccessButton_Click(object sender, EventArgs e)
        {
            m_ButtonPanelLogic.OpenDialogFrame(m_OnlineAccessPayloadProvider);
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
        /// Initializes the button panel control with several controls.
        /// </summary>
        private void InitializeComponent()
        {
            m_OnlineAccessButton = new Automation.UI.Controls.Button();

            MultiLanguageString mls = new MultiLanguageString(nameof(ClientEditor.button_OnlineAccess), typeof(ClientEditor));

            SuspendLayout();
            //
            // m_OnlineAccessButton
            //
            m_OnlineAccessButton.Name = s_OnlineAccessButton;
            m_OnlineAccessButton.AccessibleName = s_OnlineAccessButtonAccessibleName;
            m_OnlineAccessButton.Dock = System.Windows.Forms.DockStyle.Fill;
            m_OnlineAccessButton.MultiLanguageText = mls;
            // get width of button via the text and control's font
            SizeF size = m_OnlineAccessButton.CreateGraphics().MeasureString(mls.ToString(), m_OnlineAccessButton.Font);
            m_OnlineAccessButton.Height = 20;
            m_OnlineAccessButton.Width = (int)size.Width + 12;
            m_OnlineAccessButton.Name = s_OnlineAccessButton;
            m_OnlineAccessButton.UseVisualStyleBackColor = true;
            m_OnlineAccessButton.Click += new System.EventHandler(OnlineAccessButton_Click);
            AddToolTip(m_OnlineAccessButton);

            //
            // OnlineAccessButtonControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_OnlineAccessButton);
            Name = s_OnlineAccessButtonControl;
            Size = new Size((m_OnlineAccessButton.Width + 1), (m_OnlineAccessButton.Height + 1));

            ResumeLayout(false);
        }
        #endregion
    }
}
