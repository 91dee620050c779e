// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.OMSPlus.Managed;

namespace Siemens.Automation.DomainServices
{
    /// <summary>
    /// The download's load-condition service (DLC "Siemens.Automation.DomainServices.LoadConditionService"): keeps
    /// the conditions set for the download dialog, by name, with their arguments.
    /// </summary>
    public class LoadConditionService : ILoadConditionService
    {
        public List<KeyValuePair<string, object[]>> Conditions { get; } = new List<KeyValuePair<string, object[]>>();

        /// <summary>(condition name, load connection, message headline, arguments)</summary>
        public dynamic SetCondition(params object[] args)
        {
            Conditions.Add(new KeyValuePair<string, object[]>(args?.FirstOrDefault() as string, args));
            return null;
        }
    }
}
