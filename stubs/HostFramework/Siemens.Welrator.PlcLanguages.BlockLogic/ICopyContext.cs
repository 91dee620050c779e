// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>A copy operation: which object is the copy of which.</summary>
    public interface ICopyContext
    {
        ICoreObject GetCopy(ICoreObject original);
    }
}
