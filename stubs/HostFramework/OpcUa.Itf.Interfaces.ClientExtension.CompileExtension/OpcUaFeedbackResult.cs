// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.Services;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    /// <summary>The answer of a check or generation step: its state and the messages it gives.</summary>
    public class OpcUaFeedbackResult
    {
        private OpcUaFeedbackResult(OpcUaCheckState state, IEnumerable<OpcUaFeedbackMeta> feedbackMetas)
        {
            State = state;
            FeedbackMetas = feedbackMetas.ToList();
        }

        public OpcUaCheckState State { get; }

        public IEnumerable<OpcUaFeedbackMeta> FeedbackMetas { get; }

        public static OpcUaFeedbackResult From(OpcUaCheckState state, params OpcUaFeedbackMeta[] feedbackMetas)
        {
            return new OpcUaFeedbackResult(state, feedbackMetas ?? new OpcUaFeedbackMeta[0]);
        }

        /// <summary>The worse of the two states, with the messages of both.</summary>
        public static OpcUaFeedbackResult Combine(OpcUaFeedbackResult first, OpcUaFeedbackResult second)
        {
            if (first == null || second == null)
            {
                return first ?? second;
            }
            return new OpcUaFeedbackResult(second.State > first.State ? second.State : first.State, first.FeedbackMetas.Concat(second.FeedbackMetas));
        }
    }
}
