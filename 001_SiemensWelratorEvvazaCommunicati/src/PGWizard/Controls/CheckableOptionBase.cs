namespace Siemens.Welrator.Evvaza.Communications.PGWizard.Controls
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.FrameApplication.ObjectPicker;
    
    class CheckableOptionBase : ICheckableOption
    {
        private bool m_CheckedState;

        private bool m_VisibleState;

        private CheckedChangedCallBack m_CheckedChangedCallBack;
        
        private MultiLanguageString m_MultiLanguageText;

        /// <summary>
        /// Create a new object of CheckableOptionBase.
        /// </summary>
        /// <param name="initiallyChecked">Flag if the option will be initialized with state checked</param>
        /// <param name="visible">Flag if the corresponding checkbox should be visible or not</param>
        /// <param name="labelText">Text to be used as label for the corresponding checkbox</param>
        public CheckableOptionBase(bool initiallyChecked, bool visible, MultiLanguageString labelText)
        {
            this.InitiallyChecked = initiallyChecked;
            this.Visible = visible;
            this.MultiLanguageText = labelText;
            // The default callback is registered before any change is made, but the
            // InitiallyChecked assignment above has already run, so that first change is not
            // reported.
            this.CheckedChangedCallBack += this.OnCheckedChanged;
        }

        /// <summary>
        /// Callback for checkbox state changes.
        /// </summary>
        public CheckedChangedCallBack CheckedChangedCallBack
        {
            get
            {
                return this.m_CheckedChangedCallBack;
            }

            internal set
            {
                this.m_CheckedChangedCallBack = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the option to initially checked.
        /// </summary>
        public bool InitiallyChecked
        {
            get
            {
                return this.m_CheckedState;
            }

            internal set
            {
                // The callback fires only when the value actually changes; setting the same value
                // again stays silent.
                if (value != this.m_CheckedState)
                {
                    this.m_CheckedState = value;

                    if (this.m_CheckedChangedCallBack != null)
                    {
                        this.m_CheckedChangedCallBack(this, new CheckedChangedEventArgs(this.m_CheckedState));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets flag, if an representing checkbox will be visible or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.m_VisibleState;
            }

            private set
            {
                this.m_VisibleState = value;
            }
        }

        /// <summary>
        /// Gets or sets the text, that will be used as label for a representing checkbox.
        /// </summary>
        public MultiLanguageString MultiLanguageText
        {
            get
            {
                return this.m_MultiLanguageText;
            }

            set
            {
                this.m_MultiLanguageText = value;
            }
        }

        /// <summary>
        /// A default implementation for the callback anticipating state changes of a checkbox representing this option. This default implementation doesn't
        /// act on such an event at all.
        /// </summary>
        /// <param name="caller">The caller</param>
        /// <param name="args">Special informations in a CheckedChangedEventArgs structure.</param>
        public virtual void OnCheckedChanged(object caller, CheckedChangedEventArgs args)
        {
        }
    }
}
