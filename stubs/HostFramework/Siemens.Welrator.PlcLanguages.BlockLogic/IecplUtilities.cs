// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Facts about blocks and their controllers.</summary>
    public static class IecplUtilities
    {
        /// <summary>
        /// True when the object's controller (or the object, if it is one) is of the classic
        /// family: its attribute "Classic" is true.
        /// </summary>
        public static bool IsClassicPLC(this ICoreObject coreObject)
        {
            ICoreObject controller = coreObject?.GetTarget() ?? coreObject;
            return string.Equals((controller as CoreObject)?.GetAttribute("Classic") as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The block object of a core object; null when it is none.</summary>
        public static IIECPLObject GetIECPLObject(ICoreObject coreObject)
        {
            return coreObject as IIECPLObject ?? (coreObject as IServiceProvider)?.GetService(typeof(IIECPLObject)) as IIECPLObject;
        }
    }
}
