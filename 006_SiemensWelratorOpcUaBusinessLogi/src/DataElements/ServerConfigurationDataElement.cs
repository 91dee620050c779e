using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataExchange;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.PlcLanguages.DataModelExtension;
using Siemens.Welrator.PlcLanguages.DataModelExtension.ExtensionSample;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataElements
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Data Element that holds all data of an PLC-I/F configuration.
    /// It knows to store a name and CoreObjectId.
    /// </summary>
    /// -----------------------------------------------------------------------------
    internal class ServerConfigurationDataElement : IServerConfigurationDataElement
    {
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationDataElement"/> class.
        /// </summary>
        /// -----------------------------------------------------------------------------
        internal ServerConfigurationDataElement(IObjectFrameNavigationService objectFrameNavigationService, string name, string configurationCoreObjectId)
        {
            // Both values are stored as given and never change afterwards; there is no null or
            // empty check.
            this.Name = name;
            this.ConfigurationCoreObjectId = configurationCoreObjectId;

            // A null navigation service is accepted here.
            this.m_ObjectFrameNavigationService = objectFrameNavigationService;
        }


        /// <summary>
        /// Read-only after construction.
        /// </summary>
        public string Name { get; }

        public string ConfigurationCoreObjectId { get; }

        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
    }
}
