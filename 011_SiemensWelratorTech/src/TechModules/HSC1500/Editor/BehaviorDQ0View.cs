using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// BehaviorDQ0View
    /// </summary>
    internal class BehaviorDQ0View : AbstractConfigurationViewDlc<BehaviorDQ0>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // DQ0 watches Reference0 and Reference0_M. The counting limits, operating mode and
            // hysteresis are shared with DQ1, so one edit there can update both icons.
            return new[] { "Configuration.BehaviorDQ0.PulseDuration", "Configuration.BehaviorDQ0.SubstituteValDQ", "Configuration.BehaviorDQ0.CountingDirection", "Configuration.BehaviorDQ0.SetOutput", "Configuration.Values.Reference0", "Configuration.Values.Reference0_M", "Configuration.Values.LowerCountingLimit", "Configuration.Values.UpperCountingLimit", "Configuration.OperatingMode", "Configuration.Hysteresis" };
        }

        #endregion
    }
}
