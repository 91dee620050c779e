/*
 * Gives the DQ0 view its status-icon property names: DQ0's pulse duration, substitute value,
 * counting direction and set-output setting, plus reference value 0, operating mode and
 * hysteresis.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration {
    using System.Collections.Generic;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Representation view of digital output "DQ0"
    /// </summary>
    internal class BehaviorDQ0View : AbstractConfigurationViewDlc<BehaviorDQ0>
    {
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Only Reference0 is listed here, while the DQ1 view lists both reference values, so
            // this list has seven names against DQ1's eight.
            return new[] { 
            PropName(dlc => dlc.Configuration.BehaviorDQ0.PulseDuration), 
            PropName(dlc => dlc.Configuration.BehaviorDQ0.SubstituteValDQ),
            PropName(dlc => dlc.Configuration.BehaviorDQ0.CountingDirection),
            PropName(dlc => dlc.Configuration.BehaviorDQ0.SetOutput),
            PropName(dlc => dlc.Configuration.Values.Reference0),
            PropName(dlc => dlc.Configuration.OperatingMode),
            PropName(dlc => dlc.Configuration.Hysteresis)
            };
        }
    }
}
