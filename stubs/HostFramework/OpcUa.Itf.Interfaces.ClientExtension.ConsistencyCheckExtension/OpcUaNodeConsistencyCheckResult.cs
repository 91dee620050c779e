// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    /// <summary>What an extension found about a node: a state and a message.</summary>
    public class OpcUaNodeConsistencyCheckResult
    {
        public OpcUaCheckState CheckState { get; set; }

        public string Message { get; set; }

        public IEnumerable<OpcUa.Itf.Interfaces.Services.OpcUaFeedbackMeta> LogFeedback { get; set; } = new List<OpcUa.Itf.Interfaces.Services.OpcUaFeedbackMeta>();

        public static OpcUaNodeConsistencyCheckResult OkResult() => new OpcUaNodeConsistencyCheckResult { CheckState = OpcUaCheckState.OK };

        /// <summary>The worst of the results.</summary>
        public static OpcUaNodeConsistencyCheckResult Combine(params OpcUaNodeConsistencyCheckResult[] results) => Combine((IEnumerable<OpcUaNodeConsistencyCheckResult>)results);

        public static OpcUaNodeConsistencyCheckResult Combine(IEnumerable<OpcUaNodeConsistencyCheckResult> results)
        {
            return (results ?? Enumerable.Empty<OpcUaNodeConsistencyCheckResult>()).Where(r => r != null).OrderByDescending(r => r.CheckState).FirstOrDefault() ?? OkResult();
        }
    }
}
