// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>The task cards beside an editor: palettes found by their id.</summary>
    public interface ITaskCardService
    {
        IEnumerable<IViewFrame> FindPalettes(string paletteId);
    }
}
