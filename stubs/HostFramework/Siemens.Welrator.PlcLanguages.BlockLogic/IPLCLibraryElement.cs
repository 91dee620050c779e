// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IPLCLibraryElement
    {

        string Name { get; }

        LibraryElementNamespace Namespace { get; }
    }
}
