// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.PLInternal
{
    /// <summary>The library service's inner face: the version of a library type as shown to the user.</summary>
    public interface IPLCLibraryServiceInternal
    {
        string GetDisplayVersion(object typeObjectId, ICoreObject target);
    }
}
