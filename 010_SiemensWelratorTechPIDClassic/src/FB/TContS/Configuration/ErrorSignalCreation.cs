using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

using Siemens.Welrator.Tech.Framework;

using Siemens.Welrator.Tech.PIDClassic.SharedComponents;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    #region ErrorSignalCreation
    /// <summary>
    /// ErrorSignalCreation
    /// </summary>
    public partial class ErrorSignalCreation : Siemens.Automation.UI.Controls.UserControl
    {
        #region constructor and destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorSignalCreation()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the group boxes exist; the designer captions are
            // overwritten with texts from the resource type, keyed by control name.
            Localize();
        }

        /// <summary>
        /// This method is used to set all localizable texts for this control.
        /// </summary>
        private void Localize()
        {
            // The resource key must match the key in the resource type, or the caption cannot be
            // looked up.
            ProcessValueGroupBox.MultiLanguageText = new MultiLanguageString("ProcessValueGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.TContSConfigurationErrorSignalCreation));
            ScalingGroupBox.MultiLanguageText = new MultiLanguageString("ScalingGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.TContSConfigurationErrorSignalCreation));
            ErrorSignalGroupBox.MultiLanguageText = new MultiLanguageString("ErrorSignalGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.TContSConfigurationErrorSignalCreation));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, so only
            // dispose it when present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always call the base so the child controls are disposed too.
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
}
