/*
 * Gives the DI0 view its status-icon property names: the shared filter time and frequency capture
 * settings, plus DI0's own function and edge selection.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration {
    using System.Collections.Generic;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Representation view of digital input "DI0"
    /// </summary>
    internal class BehaviorDI0View : AbstractConfigurationViewDlc<BehaviorDI0>
    {
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // FiltertimeDI and FrequencyCapture sit directly under Configuration, and the DI1 view
            // lists the same two names.
            return new[] { 
            PropName(dlc => dlc.Configuration.FiltertimeDI), 

            PropName(dlc => dlc.Configuration.BehaviorDI0.FunctionDI),
            PropName(dlc => dlc.Configuration.BehaviorDI0.EdgeSelection),
            PropName(dlc => dlc.Configuration.FrequencyCapture)
            };
        }
    }
}
