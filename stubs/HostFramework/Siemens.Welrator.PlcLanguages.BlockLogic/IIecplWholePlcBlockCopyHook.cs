// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIecplWholePlcBlockCopyHook
    {
        void OnCopy(ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext);
    }
}
