using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// BehaviorDI1View
    /// </summary>
    internal class BehaviorDI1View : AbstractConfigurationViewDlc<BehaviorDI1>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Mirrors the DI0 list with the DI1 names, including the unprefixed
            // "FiltertimeSwitchDI1".
            return new[] { "Configuration.BehaviorDI1.FunctionDI", "Configuration.BehaviorDI1.CaptureEvent", "Configuration.BehaviorDI1.LevelSelection", "Configuration.BehaviorDI1.EdgeSelection", "Configuration.CounterInputs.SyncOption", "Configuration.CounterInputs.FrequencyCapture", "FiltertimeSwitchDI1" };
        }

        #endregion
    }
}
