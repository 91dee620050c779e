using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// CounterBehaviorView
    /// </summary>
    internal class CounterBehaviorView : AbstractConfigurationViewDlc<CounterBehavior>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Both counting limits and the start value are included, so changing any of them can
            // update the counter behaviour icon.
            return new[] { "Configuration.CounterBehavior.AtGateStart", "Configuration.CounterBehavior.SetValue", "Configuration.CounterBehavior.AtLimit", "Configuration.Values.LowerCountingLimit", "Configuration.Values.StartValue", "Configuration.Values.UpperCountingLimit" };
        }

        #endregion
    }
}
