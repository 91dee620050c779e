// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLDeleteHook
    {
        void PrepareObjectForDeletion(ICoreObject coreObject, HookingContext hookingContext);
        void ObjectDeleted(ICoreObject coreObject, HookingContext hookingContext);
    }
}
