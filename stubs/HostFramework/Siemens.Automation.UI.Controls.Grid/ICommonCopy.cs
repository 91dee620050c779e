// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface ICommonCopy
    {
        /// <summary>True when the selection of the command can go to the clipboard.</summary>
        bool CanCopy(Siemens.Automation.CommonServices.ICommand command);
    }
}
