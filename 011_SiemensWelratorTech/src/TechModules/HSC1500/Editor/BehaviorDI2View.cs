using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// BehaviorDI2View
    /// </summary>
    internal class BehaviorDI2View : AbstractDeactivatableView<BehaviorDI2>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Unlike DI0 and DI1, DI2 watches the shared "Configuration.FiltertimeDI" rather than
            // a per-input switch. This view derives from AbstractDeactivatableView.
            return new[] { "Configuration.BehaviorDI2.FunctionDI", "Configuration.BehaviorDI2.CaptureEvent", "Configuration.BehaviorDI2.LevelSelection", "Configuration.BehaviorDI2.EdgeSelection", "Configuration.CounterInputs.SyncOption", "Configuration.CounterInputs.FrequencyCapture", "Configuration.FiltertimeDI" };
        }

        #endregion
    }
}
