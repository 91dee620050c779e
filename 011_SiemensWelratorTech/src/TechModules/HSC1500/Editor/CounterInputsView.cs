using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Status-icon view for the counter inputs panel. SyncOption and FrequencyCapture also appear
    /// in every DI view's list.
    /// </summary>
    internal class CounterInputsView : AbstractConfigurationViewDlc<CounterInputs>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Every name must match a bound property path exactly; a misspelt entry never triggers
            // an icon refresh.
            return new []{"Configuration.CounterInputs.SyncOption", "Configuration.CounterInputs.FrequencyCapture", "Configuration.CounterInputs.InterfaceStandard", "Configuration.CounterInputs.SyncN", "Configuration.CounterInputs.SensorType", "Configuration.CounterInputs.FilterFrequency", "Configuration.CounterInputs.SignalEvaluation", "Configuration.CounterInputs.SignalType", "Configuration.CounterInputs.InvertDirection"};
        }

        #endregion
    }
}
