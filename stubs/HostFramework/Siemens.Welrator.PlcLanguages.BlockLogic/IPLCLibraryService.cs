// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The library of system types (instructions) each controller offers.</summary>
    public interface IPLCLibraryService
    {
        /// <summary>The library type of the given id on the given controller; null where the controller has none.</summary>
        object FindPlcType(string typeObjectId, ICoreObject target);
    }
}
