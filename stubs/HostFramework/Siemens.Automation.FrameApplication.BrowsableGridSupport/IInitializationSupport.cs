// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public interface IInitializationSupport
    {
        /// <summary>Lays out a new grid of the view and hooks the view's handlers on it.</summary>
        void SetLayout(Siemens.Automation.UI.Controls.Grid.Grid grid);
    }
}
