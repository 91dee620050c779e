// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>
    /// Knows which add-in serves a technology object: the service (a DLC id) registered for the
    /// object's subtype, else the one its attribute "ServiceId" names.
    /// </summary>
    public class TechnologicalService : ITechnologicalService, IDlc
    {
        private static readonly Dictionary<string, string> s_ServiceIds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers the service of a technology object subtype, as an add-in's installation does.</summary>
        public static void Register(string subtype, string serviceId)
        {
            s_ServiceIds[subtype] = serviceId;
        }

        public string GetServiceId(ICoreObject coreObject)
        {
            var core = coreObject as CoreObject;
            if (core == null)
            {
                return null;
            }
            if (core.GetAttribute("Subtype") is string subtype && s_ServiceIds.TryGetValue(subtype, out string serviceId))
            {
                return serviceId;
            }
            return core.GetAttribute("ServiceId") as string;
        }

        /// <summary>The command that opens the object's view; none in the stand-in.</summary>
        public string GetPortalViewCommandId(ICoreObject coreObject)
        {
            return null;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
