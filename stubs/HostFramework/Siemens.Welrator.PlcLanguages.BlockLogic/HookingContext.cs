// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public enum HookingContext
    {
        Creating,
        Copying,
        Loading,
        CreateAsNewVersion,
        Copy = Copying
    }
}
