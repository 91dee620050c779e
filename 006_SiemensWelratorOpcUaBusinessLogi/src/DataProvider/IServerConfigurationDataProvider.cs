/*
 * Yields server configuration data elements for the target whose core object id string is passed
 * in.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataProvider
{
    interface IServerConfigurationDataProvider
    {
        IEnumerable<IServerConfigurationDataElement> GetConfigurations(string targetCoreObjectId);
    }
}
