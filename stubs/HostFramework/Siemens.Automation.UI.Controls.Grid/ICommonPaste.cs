// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface ICommonPaste
    {
        /// <summary>Pastes the clipboard objects into the target; true when something was pasted.</summary>
        bool Paste(object target, System.Collections.IEnumerable objects);
    }
}
