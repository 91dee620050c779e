// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>
    /// The technological service: knows, by subtype (or, for an instance of a library block, by the
    /// block's type object), the DLC that serves a technology object (registered by the host for the
    /// parts it loads) and the command that opens its editor.
    /// </summary>
    public class TechnologicalServiceStandIn : StandInDlc, ITechnologicalService
    {
        private static readonly Dictionary<string, string> s_ServiceIds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterService(string subtype, string serviceId) => s_ServiceIds[subtype] = serviceId;

        public string GetServiceId(ICoreObject coreObject)
        {
            var core = coreObject as CoreObject;
            string subtype = core?.GetAttribute("Subtype") as string ?? core?.GetAttribute("TypeObjectId") as string;
            string serviceId;
            return subtype != null && s_ServiceIds.TryGetValue(subtype, out serviceId) ? serviceId : null;
        }

        public string GetPortalViewCommandId(ICoreObject coreObject) => "Tech.Editor.Configuration.Open";
    }
}
