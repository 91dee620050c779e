// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The library of block types a controller offers.</summary>
    public interface IPLCLibraryService
    {
        /// <summary>The library type of that id on the controller; null when the controller does not offer it.</summary>
        object FindPlcType(object typeObjectId, ICoreObject target);
    }
}
