/*
 * Gives the DI1 view its status-icon property names: DI1's function and edge selection, plus the
 * filter time and frequency capture settings shared with DI0.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration {
    using System.Collections.Generic;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Representation view of digital input "DI1"
    /// </summary>
    internal class BehaviorDI1View : AbstractConfigurationViewDlc<BehaviorDI1>
    {
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Apart from the BehaviorDI1 path, this list matches the DI0 view entry for entry, so
            // any change to one list may need the same change in the other.
            return new[]
            {
                PropName(dlc => dlc.Configuration.FiltertimeDI), 

                PropName(dlc => dlc.Configuration.BehaviorDI1.FunctionDI),
                PropName(dlc => dlc.Configuration.BehaviorDI1.EdgeSelection),
                PropName(dlc => dlc.Configuration.FrequencyCapture)
            };
        }
    }
}
