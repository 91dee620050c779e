// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ITechnologicalService
    {
        string GetServiceId(ICoreObject coreObject);
        string GetPortalViewCommandId(ICoreObject coreObject);
    }
}
