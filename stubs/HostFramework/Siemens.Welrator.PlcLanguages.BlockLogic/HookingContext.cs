// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Why a hook is called: a new object, a copy, a new version, or loading.</summary>
    public enum HookingContext
    {
        Create,
        Copy,
        CreateAsNewVersion,
        Loading
    }
}
