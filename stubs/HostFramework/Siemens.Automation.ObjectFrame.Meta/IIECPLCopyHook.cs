// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface IIECPLCopyHook
    {

        void OnCopy(Siemens.Automation.ObjectFrame.Meta.Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext);
    }
}
