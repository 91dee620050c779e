/*
 * Turns the client configuration core objects that the navigation service finds for a target id
 * into configuration data elements. Each element is built from the object's name and its Id as a
 * string, and receives the same navigation service so it can navigate further on its own.
 */
using JetBrains.Annotations;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities.LanguageEditorExtension;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataProvider
{
    internal class ClientConfigurationsDataProvider : IClientConfigurationDataProvider, IPropertyPageSupportAccessor
    {
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        /// A null navigation service throws here, so later lookups never have to check it.
        /// </summary>
        internal ClientConfigurationsDataProvider([NotNull] IObjectFrameNavigationService objectFrameNavigationService)
        {
            if (objectFrameNavigationService == null)
            {
                throw new ArgumentNullException("objectFrameNavigationService");
            }
            m_ObjectFrameNavigationService = objectFrameNavigationService;
        }

        public IEnumerable<IConfigurationDataElement> GetConfigurations(string targetCoreObjectId)
        {
            // When the service returns null the method returns an empty list, so callers can
            // always enumerate the result.
            var coreObject = m_ObjectFrameNavigationService.GetClientConfigurationObjects(targetCoreObjectId);

            var result = new List<IConfigurationDataElement>();
            if (coreObject == null)
                return result;

            foreach (var co in coreObject)
            {
                result.Add(new ConfigurationDataElement(m_ObjectFrameNavigationService, co.GetName(), co.Id.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Wraps a core object the caller already holds, without going through the service lookup.
        /// </summary>
        public IConfigurationDataElement GetConfiguration(ICoreObject interfaceConfigurationCoreObject)
        {
            return new ConfigurationDataElement(m_ObjectFrameNavigationService, interfaceConfigurationCoreObject.GetName(), interfaceConfigurationCoreObject.Id.ToString());
        }

        public void UpdateInstructionParameter(IPropertyPageSupportAdapter propertyPageSupportAdapter)
        {
        }
    }
}
