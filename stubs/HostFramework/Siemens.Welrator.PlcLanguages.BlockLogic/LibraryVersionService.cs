// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The library versions of the controllers of the in-memory project: the display version of a
    /// library is the controller's attribute "Library_" + the library's guid (e.g. "V4.0").
    /// </summary>
    public class LibraryVersionService : ServiceDlc, ILibraryVersionService
    {
        public string GetVisualizationLibDisplayVersionByLibGuid(ICoreObject target, Guid libraryGuid)
        {
            return (target as CoreObject)?.GetAttribute("Library_" + libraryGuid.ToString().ToUpperInvariant()) as string ?? string.Empty;
        }

        public dynamic GetVisualizationLibDisplayVersionByLibGuid(object p0, object p1) => default;
    }
}
