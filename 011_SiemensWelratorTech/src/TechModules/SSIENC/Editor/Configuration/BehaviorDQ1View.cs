/*
 * Gives the DQ1 view its status-icon property names: DQ1's pulse duration, substitute value,
 * counting direction and set-output setting, plus both reference values, operating mode and
 * hysteresis.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration {
    using System.Collections.Generic;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Representation view of digital output "DQ1"
    /// </summary>
    internal class BehaviorDQ1View : AbstractConfigurationViewDlc<BehaviorDQ1>
    {
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Reference1 is the one name this list adds over the DQ0 view; OperatingMode and
            // Hysteresis are the same Configuration properties that DQ0 lists.
            return new[]
            {
                PropName(dlc => dlc.Configuration.BehaviorDQ1.PulseDuration), 
                PropName(dlc => dlc.Configuration.BehaviorDQ1.SubstituteValDQ),
                PropName(dlc => dlc.Configuration.BehaviorDQ1.CountingDirection),
                PropName(dlc => dlc.Configuration.BehaviorDQ1.SetOutput),
                PropName(dlc => dlc.Configuration.Values.Reference0),
                PropName(dlc => dlc.Configuration.Values.Reference1),
                PropName(dlc => dlc.Configuration.OperatingMode),
                PropName(dlc => dlc.Configuration.Hysteresis)
            };
        }
    }
}
