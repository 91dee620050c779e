/*
 * Collects the server configuration core objects for a target id from the navigation service and
 * wraps each in a server configuration data element carrying its name and its Id as a string.
 */
using JetBrains.Annotations;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataProvider
{
    internal class ServerConfigurationsDataProvider: IServerConfigurationDataProvider
    {
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        /// <summary>
        /// Rejects a null navigation service at construction, so later calls never check it.
        /// </summary>
        internal ServerConfigurationsDataProvider([NotNull] IObjectFrameNavigationService objectFrameNavigationService)
        {
            if (objectFrameNavigationService == null)
            {
                throw new ArgumentNullException("objectFrameNavigationService");
            }

            m_ObjectFrameNavigationService = objectFrameNavigationService;
        }

        public IEnumerable<IServerConfigurationDataElement> GetConfigurations(string targetCoreObjectId)
        {
            // A null result from the service yields an empty list rather than null.
            var coreObject = m_ObjectFrameNavigationService.GetServerConfigurationObjects(targetCoreObjectId);
            
            var result = new List<IServerConfigurationDataElement>();
            if (coreObject == null)
                return result;

            foreach (var co in coreObject)
            {
                // Each element gets the shared navigation service along with the object's name and
                // Id.
                result.Add(new ServerConfigurationDataElement(m_ObjectFrameNavigationService, co.GetName(), co.Id.ToString()));
            }
            return result;
        }
    }
}
