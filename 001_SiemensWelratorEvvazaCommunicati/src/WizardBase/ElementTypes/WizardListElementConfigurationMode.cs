/*
 * Wraps a configuration mode for display in a wizard list. It returns localized text for the
 * programmable-blocks and configured-connection modes, and an empty string for any other value.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public sealed class WizardListElementConfigurationMode
    {
        /// <summary>
        /// The mode has a setter, so the displayed text follows any later change of it.
        /// </summary>
        internal WizardConfigurationModeType ConfigurationMode { get; set; }

        internal WizardListElementConfigurationMode(WizardConfigurationModeType configurationMode)
        {
            ConfigurationMode = configurationMode;
        }

        public override string ToString()
        {
            switch (ConfigurationMode)
            {
                case WizardConfigurationModeType.UseProgrammableDataBlocks:
                    return new MultiLanguageString("UseProgrammableMode", typeof(Resources.Communications)).ToString();
                case WizardConfigurationModeType.UseConfiguredConnection:
                    return new MultiLanguageString("UseConfiguredMode", typeof(Resources.Communications)).ToString();
                default:
                    return string.Empty;
            }
        }
    }
}
