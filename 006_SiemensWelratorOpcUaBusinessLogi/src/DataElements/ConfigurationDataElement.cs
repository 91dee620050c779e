/*
 * Describes one interface configuration by name and core object id, and resolves on demand the
 * names of two data blocks it references. Both name properties look up the configuration object by
 * id, read a GUID-valued attribute from its IOpcUaExpandoData attribute set, look up the object
 * with that GUID and return its name. Nothing is cached, so every read repeats the lookups.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataExchange;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.PlcLanguages.DataModelExtension;
using Siemens.Welrator.PlcLanguages.DataModelExtension.ExtensionSample;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataElements
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Data Element that holds all data of an PLC-I/F configuration.
    /// It knows to store a name and CoreObjectId.
    /// </summary>
    /// -----------------------------------------------------------------------------
    internal class ConfigurationDataElement : IConfigurationDataElement
    {
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDataElement"/> class.
        /// </summary>
        /// -----------------------------------------------------------------------------
        internal ConfigurationDataElement(IObjectFrameNavigationService objectFrameNavigationService, string name, string configurationCoreObjectId)
        {
            this.Name = name;
            this.ConfigurationCoreObjectId = configurationCoreObjectId;

            // A null service is accepted here; the two name properties then return an empty string
            // instead of looking anything up.
            this.m_ObjectFrameNavigationService = objectFrameNavigationService;
        }


        public string Name { get; }

        public string ConfigurationCoreObjectId { get; }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the Configuration data block name
        /// </summary>
        /// <value>The name of the Configuration data block.</value>
        /// -----------------------------------------------------------------------------
        string IConfigurationDataElement.ConfigurationDataBlockName
        {
            // Returns String.Empty without a navigation service, but null when the configuration
            // object, the attribute set, the ConfigDbGuid attribute or the referenced object is
            // missing. As an explicit interface member, it can be reached only through an
            // IConfigurationDataElement reference.
            get
            {
                if (this.m_ObjectFrameNavigationService == null)
                {
                    return String.Empty;
                }

                ICoreObject interfaceCoreObject = this.m_ObjectFrameNavigationService.LookupCoreObject(this.ConfigurationCoreObjectId);
                ICoreObject configurationDataBlock = null;
                IGenericAttributeSet genericAttributeSet = interfaceCoreObject?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
                object configurationDataBlockReferenceValue = genericAttributeSet?.GetAttribute("ConfigDbGuid");
                if (configurationDataBlockReferenceValue != null)
                {
                    // The attribute value is converted through its text form; a value that is not
                    // GUID text makes the Guid constructor throw FormatException rather than
                    // return null.
                    var referencedObjectId = new Guid(configurationDataBlockReferenceValue.ToString());
                    configurationDataBlock = this.m_ObjectFrameNavigationService.LookupCoreObject(referencedObjectId);
                }

                return configurationDataBlock?.GetName();
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Gets the UserData data block name
        /// </summary>
        /// <value>The name of the UserData data block.</value>
        /// -----------------------------------------------------------------------------
        string IConfigurationDataElement.UserDataDataBlockName
        {
            // Follows the same lookup chain as ConfigurationDataBlockName but reads StorageDbGuid,
            // with the same empty-versus-null results.
            get
            {
                if (this.m_ObjectFrameNavigationService == null)
                {
                    return String.Empty;
                }

                ICoreObject interfaceCoreObject = this.m_ObjectFrameNavigationService.LookupCoreObject(this.ConfigurationCoreObjectId);
                ICoreObject configurationDataBlock = null;
                IGenericAttributeSet genericAttributeSet = interfaceCoreObject?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
                object configurationDataBlockReferenceValue = genericAttributeSet?.GetAttribute("StorageDbGuid");
                if (configurationDataBlockReferenceValue != null)
                {
                    var referencedObjectId = new Guid(configurationDataBlockReferenceValue.ToString());
                    configurationDataBlock = this.m_ObjectFrameNavigationService.LookupCoreObject(referencedObjectId);
                }

                return configurationDataBlock?.GetName();
            }
        }

        /// <summary>
        /// Kept for the on-demand lookups in the two name properties and never replaced after
        /// construction.
        /// </summary>
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
    }
}
