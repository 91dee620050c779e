// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4
{
    public interface ILibraryVersionService
    {
        dynamic GetVisualizationLibDisplayVersionByLibGuid(object p0, object p1);

        string GetVisualizationLibDisplayVersionByLibGuid(ICoreObject target, Guid libraryGuid);
    }
}
