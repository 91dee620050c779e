// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4
{
    /// <summary>The versions of the system libraries a controller uses.</summary>
    public interface ILibraryVersionService
    {
        string GetVisualizationLibDisplayVersionByLibGuid(ICoreObject target, Guid libraryGuid);
    }
}
