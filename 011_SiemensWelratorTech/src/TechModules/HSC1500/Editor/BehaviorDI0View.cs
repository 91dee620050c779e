using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// BehaviorDI0View
    /// </summary>
    internal class BehaviorDI0View : AbstractConfigurationViewDlc<BehaviorDI0>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // DI0 uses "FiltertimeSwitchDI0" with no "Configuration." prefix, unlike the other
            // entries. Keep each name identical to the bound property path, or the status icon
            // will not update.
            return new[] { "Configuration.BehaviorDI0.FunctionDI", "Configuration.BehaviorDI0.CaptureEvent", "Configuration.BehaviorDI0.LevelSelection", "Configuration.BehaviorDI0.EdgeSelection", "Configuration.CounterInputs.SyncOption", "Configuration.CounterInputs.FrequencyCapture", "FiltertimeSwitchDI0" };
        }

        #endregion
    }
}
