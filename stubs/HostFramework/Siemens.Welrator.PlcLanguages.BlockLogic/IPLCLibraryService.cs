// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The system libraries of the controllers.</summary>
    public interface IPLCLibraryService
    {
        IPLCLibraryElement FindPlcLibraryElement(string name, ICoreObject target, LibraryElementNamespace libraryNamespace);
        ICoreObject CopyPlcLibraryObjectToProject(IPLCLibraryElement element, ICoreObject target, bool overwrite);
    }
}
