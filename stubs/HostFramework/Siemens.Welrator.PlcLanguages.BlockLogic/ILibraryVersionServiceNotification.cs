// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface ILibraryVersionServiceNotification
    {
        void NotifyLibraryVersionChange(ICoreObject controllerTarget, Guid libGuid, string displayVersion, string prevDisplayVersion);
    }
}
