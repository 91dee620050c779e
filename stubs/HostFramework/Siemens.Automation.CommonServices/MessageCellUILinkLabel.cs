// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    /// <summary>A link in a message: its data container (the link's text and what it opens).</summary>
    public class MessageCellUILinkLabel
    {
        public MessageCellUILinkLabel()
        {
        }

        public MessageCellUILinkLabel(params object[] args)
        {
            DataContainer = args != null && args.Length > 0 ? args[0] : null;
        }

        public object DataContainer { get; }

        /// <summary>The link as the message shows it: its data container's text.</summary>
        public override string ToString() => DataContainer?.ToString() ?? base.ToString();
    }
}
