// Part of the stand-in for the host framework.
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>
    /// A rollout tip: a message and its state, shown beside a control until it is hidden. The stand-in keeps the tip each
    /// control shows (<see cref="ShownAt"/>) where the host shows its tip window.
    /// </summary>
    public class RolloutInfo : IErrorInfo
    {
        private static readonly ConditionalWeakTable<Control, RolloutInfo> s_Shown = new ConditionalWeakTable<Control, RolloutInfo>();

        private Control m_Control;

        public string ErrorDescription { get; set; }

        public ErrorState ErrorState { get; set; }

        public RolloutInfo()
        {
        }

        /// <summary>A tip of a message (the first argument, its text shown) and its state.</summary>
        public RolloutInfo(params object[] args)
        {
            ErrorText = args.FirstOrDefault()?.ToString();
            ErrorState = args.OfType<ErrorState>().FirstOrDefault();
        }

        /// <summary>Shows the tip beside the control given first, in place of the tip it showed.</summary>
        public dynamic ShowRollOutTip(params object[] args)
        {
            HideRollOutTip();
            m_Control = args.FirstOrDefault() as Control;
            if (m_Control != null)
            {
                s_Shown.Remove(m_Control);
                s_Shown.Add(m_Control, this);
            }
            return null;
        }

        /// <summary>Hides the tip, where its control still shows it.</summary>
        public dynamic HideRollOutTip(params object[] args)
        {
            if (m_Control != null && s_Shown.TryGetValue(m_Control, out RolloutInfo shown) && shown == this)
            {
                s_Shown.Remove(m_Control);
            }
            m_Control = null;
            return null;
        }

        /// <summary>The tip shown beside a control, or null.</summary>
        public static RolloutInfo ShownAt(Control control) => s_Shown.TryGetValue(control, out RolloutInfo shown) ? shown : null;

        public dynamic ErrorText { get; set; }

        public int RolloutWidth { get; set; }
    }
}
