using System.Collections.Generic;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Handles service-dependent stuff for user interaction wizards
    /// </summary>
    internal interface IWizardService : ITService
    {
        /// <summary>
        /// retrieves all supported connection types with language and article ids
        /// </summary>
        /// <returns>list with supported connection types (language id, type description)</returns>
        IDictionary<string, string> GetSupportedConnTypes();

        /// <summary>
        /// gets connection information
        /// </summary>
        /// <param name="connInfo">connection info</param>
        /// <returns>flag to indicate success of operation</returns>
        bool GetConnInfo(out IConnInfo connInfo);
    }
}
