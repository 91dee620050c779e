/*
 * Gives the SSI absolute encoder view its status-icon property names, all eight taken from the SSI
 * parameter group of the configuration.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration {
    using System.Collections.Generic;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Representation view of the SSI absolute encoder
    /// </summary>
    internal class SSIAbsoluteEncoderView : AbstractConfigurationViewDlc<SSIAbsoluteEncoder>
    {
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // Every entry is under Configuration.SSIParam, so none of these names appears in the
            // DI or DQ views.
            return new[] { 
            PropName(dlc => dlc.Configuration.SSIParam.InvertDirection), 
            PropName(dlc => dlc.Configuration.SSIParam.CodeType),
            PropName(dlc => dlc.Configuration.SSIParam.MonoflopTime),
            PropName(dlc => dlc.Configuration.SSIParam.BaudRate),
            PropName(dlc => dlc.Configuration.SSIParam.Parity),
            PropName(dlc => dlc.Configuration.SSIParam.MSB),
            PropName(dlc => dlc.Configuration.SSIParam.LSB),
            PropName(dlc => dlc.Configuration.SSIParam.FrameLength)           
            };
        }
    }
}
