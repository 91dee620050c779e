// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIecplInfoPublicFacade
    {
        IIECPLObject GetIECPLObject(ICoreObject coreObject);
    }
}
