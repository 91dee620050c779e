/*
 * Builds the strip of controls under a picker dialog, with up to two option checkboxes and a New
 * button on the left and OK and Cancel buttons anchored on the right, all held in one panel that
 * fills the control. Button clicks are passed on through the public OnOkClick, OnCancelClick and
 * OnNewClick delegates, with the AcknowledgeArea as sender. Assigning CheckableOptions binds each
 * checkbox to an option and then reruns AdjustLayout. Each checkbox in turn forwards its
 * user-driven check changes to its option's CheckedChangedCallBack.
 */
namespace Siemens.Welrator.Evvaza.Communications.PGWizard.Controls
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.FrameApplication.ObjectPicker;
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Evvaza.Communications;
    using Siemens.Welrator.Evvaza.Communications.Resources;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Panel = Siemens.Automation.UI.Controls.Panel;
    using CheckBox = Siemens.Automation.UI.Controls.CheckBox;
    using UserControl = System.Windows.Forms.UserControl;
    
    internal class AcknowledgeArea : UserControl
    {
        /// <summary>
        /// Its only use is as extra horizontal room in AcknowledgeAreaButton.AdjustSize, not as a
        /// height.
        /// </summary>
        private const int ButtonPanelHeight = 30;

        private const string ObjectPickerResourceFileTypeName = "Siemens.Automation.FrameApplication.ObjectPicker.ObjectPickerResources";

        private  const AnchorStyles AnchorStyleTopRight = AnchorStyles.Right | AnchorStyles.Top;

        private  const AnchorStyles AnchorStyleTopLeft = AnchorStyles.Left | AnchorStyles.Top;

        private Panel m_InnerPanel;

        private AcknowledgeAreaButton m_OkButton;

        private AcknowledgeAreaButton m_CancelButton;

        private AcknowledgeAreaButton m_NewButton;

        private AcknowledgeAreaCheckBox m_Checkbox1;

        private AcknowledgeAreaCheckBox m_Checkbox2;

        private ICheckableOption[] m_CheckableOptions;
        
        /// <summary>
        /// These are plain delegate fields, not events, so any holder can replace them; while null,
        /// the matching click does nothing.
        /// </summary>
        public EventHandler<EventArgs> OnOkClick;
        public EventHandler<EventArgs> OnCancelClick;
        public EventHandler<EventArgs> OnNewClick;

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

        public AcknowledgeAreaButton OkButton
        {
            get
            {
                return m_OkButton;
            }

            set
            {
                m_OkButton = value;
            }
        }

        public AcknowledgeAreaButton CancelButton
        {
            get
            {
                return m_CancelButton;
            }

            set
            {
                m_CancelButton = value;
            }
        }

        public AcknowledgeAreaButton NewButton
        {
            get
            {
                return m_NewButton;
            }

            set
            {
                m_NewButton = value;
            }
        }

        private AcknowledgeAreaCheckBox Checkbox1
        {
            get
            {
                return m_Checkbox1;
            }

            set
            {
                m_Checkbox1 = value;
            }
        }

        private AcknowledgeAreaCheckBox Checkbox2
        {
            get
            {
                return m_Checkbox2;
            }

            set
            {
                m_Checkbox2 = value;
            }
        }

        internal ICheckableOption[] CheckableOptions
        {
            get
            {
                return m_CheckableOptions;
            }

            set
            {
                // Null and arrays of zero to two entries are accepted; a third entry throws before
                // any state changes, so the previous options stay in place.
                if ((value != null) && (value.Length > 2))
                {
                    throw new ArgumentOutOfRangeException("value", "A Maximum of 2 CheckableOptions only is supported.");
                }

                m_CheckableOptions = value;

                // A missing entry gets a hidden, unchecked placeholder option, so a shorter array
                // also clears a checkbox left over from an earlier assignment.
                Checkbox1.CheckableOption = m_CheckableOptions == null || m_CheckableOptions.Length == 0 ? new CheckableOptionBase(false, false, new MultiLanguageString(".")) : m_CheckableOptions[0];
                Checkbox2.CheckableOption = m_CheckableOptions == null || m_CheckableOptions.Length <= 1 ? new CheckableOptionBase(false, false, new MultiLanguageString(".")) : m_CheckableOptions[1];

                // Passes the same array on, and AdjustLayout assigns both checkboxes again from
                // it, with missing entries becoming null.
                AdjustLayout(value);
            }
        }

        public AcknowledgeArea(IconService iconService)
            : this(null, iconService)
        {
        }

        public AcknowledgeArea(ICheckableOption[] checkableOptions, IconService iconService)
        {
            // create UserControl and its elements

            this.AccessibleName = "AcknowledgeArea";

            // Matches ButtonPanelHeight; the padding leaves 20 pixels of inner height, the size of
            // an iconic button.
            this.Height = 30;

            this.Padding = new Padding(12, 6, 12, 4);

            InnerPanel = new Panel();
            InnerPanel.Dock = DockStyle.Fill;;

            ImageResource newtImageResource = new ImageResource("Siemens.Automation.Basics.dll", "Siemens.Automation.Basics.Icons", "ICO_PE_CreateNewItem");
            ImageResource okImageResource = new ImageResource("Siemens.Automation.Basics.dll", "Siemens.Automation.Basics.Icons", "ICO_PE_ButtonOK");
            ImageResource cancelImageResource = new ImageResource("Siemens.Automation.Basics.dll", "Siemens.Automation.Basics.Icons", "ICO_PE_ButtonCancel");

            // Only the New button takes its label from the object picker resources through the
            // button constructor; OK and Cancel get their Text from the Communications resources
            // just below.
            NewButton = new AcknowledgeAreaButton(newtImageResource, "Button.AddObject.Text", AnchorStyles.Top | AnchorStyles.Left, "ObjectPickerNewButton", iconService);
            OkButton = new AcknowledgeAreaButton(okImageResource, AnchorStyles.Top | AnchorStyles.Right, "ObjectPickerOkButton", iconService);
            CancelButton = new AcknowledgeAreaButton(cancelImageResource, AnchorStyles.Top | AnchorStyles.Right, "ObjectPickerCancelButton", iconService);

            OkButton.Text = new MultiLanguageString("Button_Text_OK", typeof(Siemens.Welrator.Evvaza.Communications.Resources.Communications)).ToString();
            CancelButton.Text = new MultiLanguageString("Button_Text_Cancel", typeof(Siemens.Welrator.Evvaza.Communications.Resources.Communications)).ToString();

            // With no first option the checkbox is created hidden and unchecked, with no callback
            // hooked until CheckableOptions is assigned further down.
            if ((checkableOptions == null) || (checkableOptions.Length < 1))
            {
                Checkbox1 = new AcknowledgeAreaCheckBox(AnchorStyles.Top | AnchorStyles.Left, "ObjectPickerCheckableOption1");
            }
            else
            {
                Checkbox1 = new AcknowledgeAreaCheckBox(checkableOptions[0], AnchorStyles.Top | AnchorStyles.Left, "ObjectPickerCheckableOption1");
            }

            if ((checkableOptions == null) || (checkableOptions.Length < 2))
            {
                Checkbox2 = new AcknowledgeAreaCheckBox(AnchorStyles.Top | AnchorStyles.Left, "ObjectPickerCheckableOption2");
            }
            else
            {
                Checkbox2 = new AcknowledgeAreaCheckBox(checkableOptions[1], AnchorStyles.Top | AnchorStyles.Left, "ObjectPickerCheckableOption2");
            }

            // Layout stays suspended while the five controls are added, so the panel lays them out
            // once.
            this.InnerPanel.SuspendLayout();
            this.SuspendLayout();

            this.InnerPanel.Controls.Add(Checkbox1);
            this.InnerPanel.Controls.Add(Checkbox2);
            this.InnerPanel.Controls.Add(NewButton);
            this.InnerPanel.Controls.Add(OkButton);
            this.InnerPanel.Controls.Add(CancelButton);

            this.InnerPanel.ResumeLayout(false);
            this.InnerPanel.PerformLayout();
    
            // hook events to OnClick handlers
            NewButton.Click += NewButtonClick;
            OkButton.Click += OkButtonClick;
            CancelButton.Click += CancelButtonClick;

            // Runs after the controls are in the panel and the clicks are hooked, because the
            // setter calls AdjustLayout, which positions them from the panel's width.
            CheckableOptions = checkableOptions;

            // Docking the panel with Fill resizes it only now; the Top|Right anchors keep OK and
            // Cancel at their distance from the right edge as it grows.
            this.Controls.Add(InnerPanel);

            this.ResumeLayout(false);
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Each click handler drops the button's own sender and arguments and raises its
            // delegate with this control and EventArgs.Empty.
            if (OnOkClick != null)
            {
                OnOkClick(this, EventArgs.Empty);
            }
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            if (OnCancelClick != null)
            {
                OnCancelClick(this, EventArgs.Empty);
            }
        }

        private void NewButtonClick(object sender, EventArgs e)
        {
            if (OnNewClick != null)
            {
                OnNewClick(this, EventArgs.Empty);
            }
        }

        private void AdjustLayout(ICheckableOption[] checkableOptions)
        {
            this.SuspendLayout();

            // Null rather than a placeholder makes the checkbox hidden, unchecked and empty, and
            // makes the visibility checks below skip it.
            Checkbox1.CheckableOption = checkableOptions == null || checkableOptions.Length < 1 ? null : checkableOptions[0];
            Checkbox2.CheckableOption = checkableOptions == null || checkableOptions.Length < 2 ? null : checkableOptions[1];

            Checkbox1.Location = new Point(0, 0);

            // Checkbox2 always follows Checkbox1's width plus a 6 pixel gap, even when Checkbox1
            // is hidden; for a width of 80 it starts at 86.
            int nextXLocation = Checkbox1.Location.X + Checkbox1.Width + 6;
            Checkbox2.Location = new Point(nextXLocation, 0);

            // Buttons are sized from their text first, because the right-hand positions depend on
            // their widths.
            CancelButton.AdjustSize();
            OkButton.AdjustSize();
            NewButton.AdjustSize();

            // Cancel sits flush with the panel's right edge and OK 6 pixels to its left.
            CancelButton.Location = new Point(InnerPanel.Width - CancelButton.Width, 0);
            OkButton.Location = new Point(CancelButton.Location.X - OkButton.Width - 6, 0);
            int newXLocation = 0;
            // New goes at the left edge, or 6 pixels past the last visible checkbox; with
            // Checkbox2 at 86 and 70 wide and visible, New lands at 162, overriding any value from
            // Checkbox1.
            if ((Checkbox1.CheckableOption != null) && Checkbox1.CheckableOption.Visible)
            {
                newXLocation = Checkbox1.Location.X + Checkbox1.Width + 6;
            }

            if ((Checkbox2.CheckableOption != null) && Checkbox2.CheckableOption.Visible)
            {
                newXLocation = Checkbox2.Location.X + Checkbox2.Width + 6;
            }

            NewButton.Location = new Point(newXLocation, 0);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// An icon button of 20 by 20 that widens to fit its text when it has one.
        /// </summary>
        internal class AcknowledgeAreaButton : AutoGreyScaledButton
        {
            private const int IconicButtonWidth = 20;

            private const int IconicButtonHeight = 20;

            public AcknowledgeAreaButton(ImageResource imageResource, AnchorStyles anchorStyle, string accessibleName, IconService iconService)
                : base(imageResource, iconService)
            {
                this.Width = AcknowledgeAreaButton.IconicButtonWidth;
                this.Height = AcknowledgeAreaButton.IconicButtonHeight;
                this.Anchor = anchorStyle;
                this.AccessibleName = accessibleName;
            }

            /// <summary>
            /// Adds a label looked up by resource ID in the object picker resource file of the
            /// frame application assembly.
            /// </summary>
            public AcknowledgeAreaButton(ImageResource imageResource, string buttonTextResourceID, AnchorStyles anchorStyle, string accessibleName, IconService iconService)
                : this(imageResource, anchorStyle, accessibleName, iconService)
            {
                this.MultiLanguageText = new MultiLanguageString(buttonTextResourceID, "Siemens.Automation.FrameApplication.dll", ObjectPickerResourceFileTypeName);
            }

            public void AdjustSize()
            {
                // Empty text leaves the button at its iconic size.
                if (this.MultiLanguageText.ToString().Length <= 0)
                {
                    return;
                }

                using (Graphics graphics = this.CreateGraphics())
                {
                    Size stringSize = graphics.MeasureString(this.MultiLanguageText.ToString(), this.Font).ToSize();
                    // Width is text plus icon plus 30 pixels, with the height kept; a label 40
                    // pixels wide gives 40 + 20 + 30 = 90.
                    this.Size = new Size(stringSize.Width + AcknowledgeAreaButton.IconicButtonWidth + ButtonPanelHeight, this.Size.Height);
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // Size is measured again before every paint, so it follows changes of text or
                // font.
                this.AdjustSize();
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Checkbox bound to one ICheckableOption, which sets its visibility, start state and
        /// label, and which receives its check changes.
        /// </summary>
        private class AcknowledgeAreaCheckBox : CheckBox
        {
            private const int CheckWidth = 20;

            private ICheckableOption m_CheckableOption;

            public ICheckableOption CheckableOption
            {
                get
                {
                    return m_CheckableOption;
                }

                set
                {
                    // Unhook CheckChanged to suppress event callback when the CheckState is beeing changed 
                    // by initializing or resetting the CheckableOption property
                    this.CheckedChanged -= new EventHandler(AcknowledgeAreaCheckBox_CheckedChanged);

                    // Detaching and reattaching the handler on every set keeps exactly one
                    // subscription, however often the option is replaced.
                    m_CheckableOption = value;

                    // A null option gives a hidden, unchecked checkbox with an empty label.
                    this.Visible = value == null ? false : value.Visible;
                    // The handler is detached at this point, so applying InitiallyChecked never
                    // reaches the option's callback.
                    this.Checked = value == null ? false : value.InitiallyChecked;
                    this.MultiLanguageText = (value == null) ? new MultiLanguageString(string.Empty) : value.MultiLanguageText;  

                    using (Graphics graphics = this.CreateGraphics())
                    {            
                        Size stringSize = graphics.MeasureString(this.MultiLanguageText.ToString(), this.Font).ToSize();
                        // Width is label text plus 20 pixels for the check mark; AdjustLayout
                        // relies on it to place the controls that follow.
                        this.Width = stringSize.Width + AcknowledgeAreaCheckBox.CheckWidth;
                    }

                    this.CheckedChanged += new EventHandler(AcknowledgeAreaCheckBox_CheckedChanged);
                }
            }

            /// <summary>
            /// Leaves CheckedChanged unhooked; only assigning CheckableOption attaches the
            /// forwarding handler.
            /// </summary>
            public AcknowledgeAreaCheckBox(AnchorStyles anchorStyle, string accessibleName)
            {
                this.Visible = false;
                this.Checked = false;
                this.Anchor = anchorStyle;
                this.AccessibleName = accessibleName;
            }

            public AcknowledgeAreaCheckBox(ICheckableOption checkableOption, AnchorStyles anchorStyle, string accessibleName)
            {
                // Going through the property applies visibility, state, label, width and the
                // handler at once.
                this.CheckableOption = checkableOption;
                this.Anchor = anchorStyle;
                this.AccessibleName = accessibleName;
            }

            private void AcknowledgeAreaCheckBox_CheckedChanged(object sender, EventArgs e)
            {
                // A checkbox without an option, or an option without a callback, ignores the
                // change; otherwise the callback gets this checkbox and the new Checked state.
                if (this.CheckableOption != null)
                {
                    if (this.CheckableOption.CheckedChangedCallBack != null)
                    {
                        this.CheckableOption.CheckedChangedCallBack(this, new CheckedChangedEventArgs(this.Checked));
                    }
                }
            }
        }
    }
}
