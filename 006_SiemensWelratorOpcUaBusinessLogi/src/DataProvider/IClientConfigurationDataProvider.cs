using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataProvider
{
    interface IClientConfigurationDataProvider
    {
        /// <summary>
        /// Returns a list of client interface configurations corresponding to the client configuration given by targetCoreObjectId.
        /// </summary>
        IEnumerable<IConfigurationDataElement> GetConfigurations(string targetCoreObjectId);

        /// <summary>
        /// Resolves one interface configuration from its core object, whereas GetConfigurations
        /// takes an id string.
        /// </summary>
        IConfigurationDataElement GetConfiguration(ICoreObject interfaceConfigurationCoreObject);
    }
}
