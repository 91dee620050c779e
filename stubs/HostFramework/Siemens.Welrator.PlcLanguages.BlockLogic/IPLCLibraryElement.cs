// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>An element of a system library (e.g. the data type TCON_IP_v4).</summary>
    public interface IPLCLibraryElement
    {
        string Name { get; }
        LibraryElementNamespace Namespace { get; }
    }
}
