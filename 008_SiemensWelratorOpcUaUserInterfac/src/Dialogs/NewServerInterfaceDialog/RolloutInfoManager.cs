/*
 * Keeps an error message and a hint per control in two dictionaries and shows them through one
 * shared RolloutInfo tip. AddMessage, AddHint and the Remove methods maintain the dictionaries,
 * and ShowRolloutTip later reads them, so a registered error always wins over any hint.
 * ShowToolTip shows an error at once and records it only when the control has no message yet. The
 * explicit interface members just forward to the private Impl methods.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    internal class RolloutInfoManager : IRolloutInfoManager
    {
        /// <summary>
        /// A single tip instance is reused for every control, so showing a tip for one control
        /// replaces the text, state and width set for the previous one.
        /// </summary>
        private readonly RolloutInfo m_RolloutTipInfo = new RolloutInfo();

        private readonly PEDictionary<object, string> m_ControlToMessage = new PEDictionary<object, string>();
        private readonly PEDictionary<object, string> m_ControlToHint = new PEDictionary<object, string>();

        void IRolloutInfoManager.ShowToolTip(Control control, string message)
        {
            // Only the first message per control is stored; later calls still display their own
            // message but leave the stored one unchanged, so ShowRolloutTip keeps showing the
            // first.
            if (!m_ControlToMessage.ContainsKey(control))
            {
                m_ControlToMessage[control] = message;
            }

            // The control's text colour is switched to the theme's error colour; nothing in this
            // class sets it back.
            control.ForeColor = ThemeManager.Instance.GetTheme().Color.Error;
            m_RolloutTipInfo.ErrorText = message;
            m_RolloutTipInfo.ErrorState = ErrorState.Error;
            m_RolloutTipInfo.RolloutWidth = 200;
            m_RolloutTipInfo.ShowRollOutTip(control);
        }

        void IRolloutInfoManager.ShowRolloutTip(Control sender, string hintText)
        {
            ShowRolloutTipImpl(sender, hintText);
        }

        void IRolloutInfoManager.HideRolloutTip()
        {
            HideRolloutTipImpl();
        }

        void IRolloutInfoManager.AddMessage(Control sender, string message)
        {
            AddMessageImpl(sender, message);
        }

        bool IRolloutInfoManager.RemoveMessage(Control sender)
        {
            return RemoveMessageImpl(sender);
        }

        void IRolloutInfoManager.AddHint(Control sender, string message)
        {
            AddHintImpl(sender, message);
        }

        bool IRolloutInfoManager.RemoveHint(Control sender)
        {
            return RemoveHintImpl(sender);
        }

        private void ShowRolloutTipImpl(Control sender, string hintText)
        {
            // A registered error message takes priority, and the hintText argument is ignored
            // whenever one exists.
            m_ControlToMessage.TryGetValue(sender, out string errorMessage);

            if (errorMessage != null)
            {
                m_RolloutTipInfo.ErrorText = errorMessage;
                m_RolloutTipInfo.ErrorState = ErrorState.Error;
                m_RolloutTipInfo.RolloutWidth = 200;
                m_RolloutTipInfo.ShowRollOutTip(sender);
            }
            else
            {
                // An empty or null argument falls back to the hint registered through AddHint.
                if (string.IsNullOrEmpty(hintText))
                {
                    m_ControlToHint.TryGetValue(sender, out hintText);
                }

                // If neither source yields text, nothing is shown and any tip already visible
                // stays as it is.
                if (!string.IsNullOrEmpty(hintText))
                {
                    m_RolloutTipInfo.ErrorText = hintText;
                    m_RolloutTipInfo.ErrorState = ErrorState.Ok;
                    m_RolloutTipInfo.RolloutWidth = 200;
                    m_RolloutTipInfo.ShowRollOutTip(sender);
                }
            }
        }

        private void HideRolloutTipImpl()
        {
            m_RolloutTipInfo.HideRollOutTip();
        }

        private void AddMessageImpl(Control sender, string message)
        {
            m_ControlToMessage.Add(sender, message);
        }

        private bool RemoveMessageImpl(Control sender)
        {
            // Returns true only when a non-null message was stored for the control and has now
            // been removed; a missing entry returns false.
            string message = null;

            m_ControlToMessage.TryGetValue(sender, out message);

            if (message != null)
            {
                m_ControlToMessage.Remove(sender);
            }

            return message != null;
        }

        private void AddHintImpl(Control sender, string hint)
        {
            m_ControlToHint.Add(sender, hint);
        }

        private bool RemoveHintImpl(Control sender)
        {
            // Same pattern as RemoveMessageImpl: true only when a non-null hint was found and
            // removed.
            string hint = null;

            m_ControlToHint.TryGetValue(sender, out hint);

            if (hint != null)
            {
                m_ControlToHint.Remove(sender);
            }

            return hint != null;
        }
    }
}
