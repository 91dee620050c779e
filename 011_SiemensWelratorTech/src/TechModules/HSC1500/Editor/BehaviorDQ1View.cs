using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// BehaviorDQ1View
    /// </summary>
    internal class BehaviorDQ1View : AbstractConfigurationViewDlc<BehaviorDQ1>
    {
        #region Protected methods

        /// <summary>
        /// Resolves all names of properties that might influence whether an icon for the status changes.
        /// </summary>
        /// <returns>Names of relevant properties.</returns>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // DQ1 watches Reference0_1, Reference1, Reference0_M_1 and Reference1_M, along with
            // the counting limits, operating mode and hysteresis. Any of these can change this
            // panel's status icon.
            return new[] { "Configuration.BehaviorDQ1.PulseDuration", "Configuration.BehaviorDQ1.SubstituteValDQ", "Configuration.BehaviorDQ1.CountingDirection", "Configuration.BehaviorDQ1.SetOutput", "Configuration.Values.Reference0_1", "Configuration.Values.Reference1", "Configuration.Values.Reference0_M_1", "Configuration.Values.Reference1_M", "Configuration.Values.LowerCountingLimit", "Configuration.Values.UpperCountingLimit", "Configuration.OperatingMode", "Configuration.Hysteresis" };
        }

        #endregion
    }
}
