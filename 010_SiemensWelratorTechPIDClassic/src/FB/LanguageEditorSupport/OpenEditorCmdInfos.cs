/*
 * Two buttons for opening a PID editor, one for configuration and one for commissioning, each
 * given to the base class as an EditorOpenCmdInfo subclass. Each supplies its place in the button
 * row, a bitmap for each of four states, an accessible name, a tooltip and a label, all from the
 * Common resources. The classes differ only in position and in which resources they read.
 */
using System;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport
{
    /// <summary>
    /// The first button on the instance-DB parameter of a call: opens the configuration editor.
    /// </summary>
    internal class ConfigurationEditorOpenCmdInfo : EditorOpenCmdInfo
    {
        /// <summary>
        /// Passes the working context and button command on to the base unchanged.
        /// </summary>
        public ConfigurationEditorOpenCmdInfo(IWorkingContext workingContext, String buttonCmd)
            : base(workingContext, buttonCmd)
        {
        }

        public override int GetButtonPosition()
        {
            // Position 0 puts this button first, ahead of the commissioning button at 1.
            return 0;
        }

        public override Bitmap GetButtonEnabledBitmap()
        {
            // Icon.ToBitmap makes a new Bitmap on each call, so each state bitmap is built fresh
            // from its Common icon.
            return Common.ConfigurationIcon_Normal.ToBitmap();
        }

        public override Bitmap GetButtonHoveredBitmap()
        {
            return Common.ConfigurationIcon_Hovered.ToBitmap();
        }

        public override Bitmap GetButtonPressedBitmap()
        {
            return Common.ConfigurationIcon_Pressed.ToBitmap();
        }

        public override Bitmap GetButtonDisabledBitmap()
        {
            return Common.ConfigurationIcon_Disabled.ToBitmap();
        }

        public override string GetButtonAccessibleName()
        {
            // A plain string resolved when called, while the label below stays a
            // MultiLanguageString resolved later by key.
            return Common.CommandMenuItemOpenEditorConfigurationLabelText;
        }

        public override MultiLanguageString GetButtonTooltipText()
        {
            // The key must name an entry in the Common resources; a typo here is not caught at
            // compile time.
            return new MultiLanguageString("OpenEditorCmdInfoConfigurationTooltip", typeof(Common));
        }

        public override MultiLanguageString GetButtonTooltipCascadedText()
        {
            // No cascaded tooltip is offered for this button.
            return null;
        }

        public override MultiLanguageString GetButtonLabelText()
        {
            // Uses the same resource key as the accessible name, so both show the same text.
            return new MultiLanguageString("CommandMenuItemOpenEditorConfigurationLabelText", typeof(Common));
        }
    }

    /// <summary>
    /// The second button on the instance-DB parameter of a call: opens the commissioning editor.
    /// </summary>
    internal class CommissioningOpenEditorCmdInfo : EditorOpenCmdInfo
    {
        public CommissioningOpenEditorCmdInfo(IWorkingContext workingContext, String buttonCmd)
            : base(workingContext, buttonCmd)
        {
        }

        public override int GetButtonPosition()
        {
            // Position 1 places this button after the configuration button.
            return 1;
        }

        public override Bitmap GetButtonEnabledBitmap()
        {
            return Common.CommissioningIcon_Normal.ToBitmap();
        }

        public override Bitmap GetButtonHoveredBitmap()
        {
            return Common.CommissioningIcon_Hovered.ToBitmap();
        }

        public override Bitmap GetButtonPressedBitmap()
        {
            return Common.CommissioningIcon_Pressed.ToBitmap();
        }

        public override Bitmap GetButtonDisabledBitmap()
        {
            return Common.CommissioningIcon_Disabled.ToBitmap();
        }

        public override string GetButtonAccessibleName()
        {
            return Common.CommandMenuItemOpenEditorCommissioningLabelText;
        }

        public override MultiLanguageString GetButtonTooltipText()
        {
            return new MultiLanguageString("OpenEditorCmdInfoCommissioningTooltip", typeof(Common));
        }

        public override MultiLanguageString GetButtonTooltipCascadedText()
        {
            return null;
        }

        public override MultiLanguageString GetButtonLabelText()
        {
            // Label and accessible name share this key, as in the configuration button.
            return new MultiLanguageString("CommandMenuItemOpenEditorCommissioningLabelText", typeof(Common));
        }
    }
}
