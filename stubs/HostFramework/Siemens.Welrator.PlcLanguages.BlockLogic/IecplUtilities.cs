// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Reaches the language object (compile state, read-only flag) of a block.</summary>
    public static class IecplUtilities
    {
        public static IIECPLObject GetIECPLObject(ICoreObject block) => block.GetIECPLObject();
    }
}
