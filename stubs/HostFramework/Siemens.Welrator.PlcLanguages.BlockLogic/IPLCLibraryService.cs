// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IPLCLibraryService
    {
        IPLCLibraryElement FindPlcLibraryElement(string name, ICoreObject target, LibraryElementNamespace libraryNamespace);
        ICoreObject CopyPlcLibraryObjectToProject(IPLCLibraryElement element, ICoreObject target, bool overwrite);

        /// <summary>The library type of the given id on the given controller; null where the controller has none.</summary>
        object FindPlcType(Guid typeObjectId, ICoreObject target);

        /// <summary>The library type of that id on the controller; null when the controller does not offer it.</summary>
        object FindPlcType(object typeObjectId, ICoreObject target);
    }
}
