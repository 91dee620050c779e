using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Evvaza.Communications.PGWizard.Controls;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Panel = Siemens.Automation.UI.Controls.Panel;
using UserControl = System.Windows.Forms.UserControl;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard.Controls
{
    /// <summary>
    /// Base class for acknowledge area used in the UC wizard
    /// </summary>
    internal class AcknowledgeArea : UserControl
    {
        /// <summary>
        /// An implementation of the AutoGreyScaledButton class
        /// with AdjustSize(Button = 20x20), OnPaint() function
        /// and MultiLanguageText changed to images only
        /// </summary>
        internal class AcknowledgeAreaButton : AutoGreyScaledButton
        {
            /// <summary>
            /// Buttons without text keep this fixed 20x20 size, because AdjustSize only widens
            /// buttons that have text.
            /// </summary>
            private const int IconicButtonWidth = 20;  // Size for mono-color iconic buttons
            private const int IconicButtonHeight = 20; // Size for mono-color iconic buttons

            /// <summary>
            /// Constructor for image only buttons
            /// </summary>
            /// <param name="imageResource">The image resource info for the button</param>
            /// <param name="anchorStyle">The anchor style for button positioning</param>
            /// <param name="accessibleName">The accessible name for this instance of control</param>
            /// <param name="iconService">The icon service instance.</param>
            public AcknowledgeAreaButton(ImageResource imageResource, AnchorStyles anchorStyle, string accessibleName, IconService iconService)
                : base(imageResource, iconService)
            {
                this.Width = IconicButtonWidth;
                this.Height = IconicButtonHeight;
                this.Anchor = anchorStyle;
                this.AccessibleName = accessibleName;
            }

            /// <summary>
            /// Constructor for buttons with text and image
            /// </summary>
            /// <param name="imageResource">The image to show inside the button</param>
            /// <param name="buttonTextResourceID">The resource ID for the text to show inside the button</param>
            /// <param name="anchorStyle">The anchor style for the button</param>
            /// <param name="accessibleName">The accessible name for this instance of control</param>
            /// <param name="iconService">The icon service instance.</param>
            public AcknowledgeAreaButton(ImageResource imageResource, string buttonTextResourceID, AnchorStyles anchorStyle, string accessibleName, IconService iconService)
                : this(imageResource, anchorStyle, accessibleName, iconService)
            {
                // Chained constructor: size, anchor and accessible name are set before the text.
                // The text is taken from the ObjectPicker resources in the FrameApplication
                // assembly.
                this.MultiLanguageText = new MultiLanguageString(buttonTextResourceID, "Siemens.Automation.FrameApplication.dll", ObjectPickerResourceFileTypeName);
            }

            /// <summary>
            /// Adds required padding to buttons with text
            /// </summary>
            public void AdjustSize()
            {
                // An empty text leaves the width at the 20 pixel default.
                if (this.MultiLanguageText.ToString().Length > 0)
                {

                    using (Graphics g = this.CreateGraphics())
                    {
                        Size size;
                        size = g.MeasureString(this.MultiLanguageText.ToString(), this.Font).ToSize();
                        // Width is the measured text plus 20 plus ButtonPanelHeight, and the
                        // height is unchanged. For example, text measured at 60 pixels gives 60 +
                        // 20 + 30 = 110.
                        this.Size = new Size(size.Width + 20 + AcknowledgeArea.ButtonPanelHeight, this.Size.Height);
                    }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // Runs on every paint, so the width follows the current text and font. The string
                // is measured again each time.
                AdjustSize();
                base.OnPaint(e);
            }
        }

        #region Constants

        /// <summary>
        /// Height of the whole area. It is also used as extra horizontal padding in
        /// AcknowledgeAreaButton.AdjustSize.
        /// </summary>
        private const int ButtonPanelHeight = 30;

        private const string ObjectPickerResourceFileTypeName = "Siemens.Automation.FrameApplication.ObjectPicker.ObjectPickerResources";
        private const AnchorStyles AnchorStyleTopLeft = AnchorStyles.Top | AnchorStyles.Left;
        #endregion

        #region private Data

        private Panel m_InnerPanel;

        private AcknowledgeAreaButton m_DeleteButton;

        #endregion private Data

        #region public evant handlers
        /// <summary>
        /// Event handler raised when the delete button is clicked.
        /// </summary>
        public EventHandler<EventArgs> OnDeleteClick;
        #endregion
        #region public Functions
        /// <summary>
        /// InnerPanel
        /// </summary>
        private Panel InnerPanel
        {
            get
            {
                return m_InnerPanel;
            }
            set
            {
                m_InnerPanel = value;
            }
        }

        /// <summary>
        /// Delete Button
        /// </summary>
        public AcknowledgeAreaButton DeleteButton
        {
            get
            {
                return m_DeleteButton;
            }
            set
            {
                m_DeleteButton = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AcknowledgeArea(IconService iconService)
        {
            this.AccessibleName = "AcknowledgeArea";

            this.Height = ButtonPanelHeight;
            // 30 high minus 6 top and 4 bottom padding leaves 20 pixels, which matches the height
            // of the iconic button.
            this.Padding = new Padding(12, 6, 12, 4);

            this.InnerPanel = new Panel();
            this.InnerPanel.Dock = DockStyle.Fill;

            ImageResource imageResourceNew = new ImageResource("Siemens.Automation.Basics.dll", "Siemens.Automation.Basics.Icons", "ICO_PE_CreateNewItem");
            // AdjustSize sizes the button from MultiLanguageText, which is set here from
            // "Button.AddObject.Text". The Text assigned on the next line does not affect the
            // width.
            AcknowledgeAreaButton newObjectButton = new AcknowledgeAreaButton(imageResourceNew, "Button.AddObject.Text", AcknowledgeArea.AnchorStyleTopLeft, "ObjectPickerNewButton", iconService);
            newObjectButton.Text = new MultiLanguageString("Button_Text_DeleteConnection", typeof(Resources.Communications)).ToString();   // "Delete available connection"
            this.DeleteButton = newObjectButton;
                      
            // Layout is suspended on both panels while the button is added, so only one layout
            // pass runs afterwards.
            this.InnerPanel.SuspendLayout();
            this.SuspendLayout();

            this.InnerPanel.Controls.Add(this.DeleteButton);

            // Resumes without an immediate layout, then forces one explicit layout pass.
            this.InnerPanel.ResumeLayout(false);
            this.InnerPanel.PerformLayout();

            // Event Handler
            this.DeleteButton.Click += new EventHandler(this.DeleteButtonClick);

            this.Controls.Add(this.InnerPanel);
            this.ResumeLayout();
        }

        /// <summary>
        /// Handle the delete button press.
        /// </summary>
        /// <param name="sender">The button that fired this event</param>
        /// <param name="e">Event arguments provided by system</param>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // OnDeleteClick is a public delegate field, so clicking with no handler assigned does
            // nothing. The sender is the area, not the button.
            OnDeleteClick?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
