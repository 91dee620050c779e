/*
 * Loads OPC UA server configurations as XML node sets into one parser. Each read method asks the
 * data provider for every configuration attached to the same target as this configuration's core
 * object. It reads each one's stored XML interface through a fresh ConfigurationDataReader, parses
 * it into the shared parser, and merges that configuration's stored extension information into the
 * node set. ParseStreamsCompleted comes only after all parsing succeeds. GetCultureUiInfo supplies
 * the display locale from the project language and falls back to the current UI culture.
 */
using System.Globalization;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.DataProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Parser
{
    /// <summary>
    /// Allows access and modification of server configuration stored in the data handler.
    /// </summary>
    internal class ServerConfigurationReader
    {
        private readonly IServiceFactory m_ServiceFactory;
        /// <summary>
        /// Null when the service factory is null; the read methods return false before using it in
        /// that case, because the provider lookup also yields null.
        /// </summary>
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        /// <summary>
        /// Used as the parse key for this configuration, the node set filter, and the test that
        /// tells this configuration apart from the others.
        /// </summary>
        private readonly string m_ConfigurationObjectId;
        // Required to access the project's culture data
        protected readonly IServerConfigurationDataHandler m_ServerConfigurationDataHandler;
        public ServerConfigurationReader(IOpcUaService opcUaService, string configurationObjectId)
        {
            // The "as" cast leaves the handler null if the found handler has another type;
            // GetCultureUiInfo reads it with "?." for that reason.
            m_ServerConfigurationDataHandler = opcUaService.FindDataHandler(configurationObjectId) as IServerConfigurationDataHandler;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = opcUaService.ServiceFactory;
            m_ObjectFrameNavigationService = m_ServiceFactory?.GetService<IObjectFrameNavigationService>();
        }

        /// <summary>
        /// Read XML streams which are stored in the ServerConfigurationObject
        /// </summary>
        /// <param name="opcParser">opc parser</param>
        /// <returns>result success/fail</returns>
        public bool ReadConfiguration(out IUaXmlParser opcParser)
        {
            // Created before any check, so the out parameter holds a parser even when false is
            // returned.
            opcParser = UaXmlParserFactory.Create(null);
            var serverConfigurationDataProvider = m_ServiceFactory?.GetService<IServerConfigurationDataProvider>();
            if (serverConfigurationDataProvider == null)
            {
                return false;
            }

            // Only the first stream that parses gets ParseWithAlias; the flags are cleared after
            // it, so later streams are parsed with no flags.
            var parseFlags = UaXmlParserOptions.ParseFlags.ParseWithAlias;
            var serverConfigReader = ServerConfigReader;
            // Any subtype other than "OpcUa.WelratorInterface" lets the other runtime-enabled
            // configurations be parsed too.
            bool isSimaticInterfaceReferenced = serverConfigReader.GetSubType(m_ConfigurationObjectId) != "OpcUa.WelratorInterface";
            foreach (var referencedServerConfig in serverConfigurationDataProvider.GetConfigurations(ServerConfigurationObject.GetTarget().Id.ToString()))
            {
                // This configuration is always included, whether runtime-enabled or not; other
                // configurations are included only when the subtype test above passed and their
                // runtime flag is set.
                if (referencedServerConfig.ConfigurationCoreObjectId == m_ConfigurationObjectId ||
                    (isSimaticInterfaceReferenced && serverConfigReader.ReadRuntimeEnabledFlag(referencedServerConfig.ConfigurationCoreObjectId)))
                {
                    using (var parseStream = serverConfigReader.ReadXmlInterface(referencedServerConfig.ConfigurationCoreObjectId))
                    {
                        // A configuration with no stored XML interface is skipped and does not
                        // fail the read.
                        if (parseStream == null)
                        {
                            continue;
                        }

                        // The first failed parse returns false at once, leaving the parser partly
                        // filled and ParseStreamsCompleted never called.
                        if (!opcParser.ParseStream(parseStream, referencedServerConfig.ConfigurationCoreObjectId, parseFlags))
                        {
                            return false;
                        }

                        parseFlags = 0;
                        // Extensions are applied right after each parse, keyed by the same core
                        // object id used for parsing.
                        ApplyXmlExtensions(serverConfigReader, opcParser.UaNodeSet, referencedServerConfig.ConfigurationCoreObjectId);
                    }
                }
            }

            opcParser.ParseStreamsCompleted();
            // Restricts the merged node set to this configuration, while the other parsed
            // configurations stay available for reference.
            opcParser.UaNodeSet.SetFilter(m_ConfigurationObjectId);
            opcParser.UaNodeSet.DisplayLocale = GetCultureUiInfo();
            return true;
        }

        /// <summary>
        /// Parses the other runtime-enabled configurations from storage and then this configuration
        /// from a file. hasErrors becomes true only when the file parse fails; a failed stream
        /// parse returns false with hasErrors still false.
        /// </summary>
        public bool ReadConfiguration(string fileName, ICancelable cancelable, out bool hasErrors, out IUaXmlParser opcParser)
        {
            hasErrors = false;

            opcParser = UaXmlParserFactory.Create(null);
            var serverConfigurationDataProvider = m_ServiceFactory?.GetService<IServerConfigurationDataProvider>();
            if (serverConfigurationDataProvider == null)
            {
                return false;
            }

            var serverConfigReader = ServerConfigReader;
            foreach (var referencedServerConfig in serverConfigurationDataProvider.GetConfigurations(ServerConfigurationObject.GetTarget().Id.ToString()))
            {
                // This configuration is excluded here because its content comes from the file
                // instead.
                if (referencedServerConfig.ConfigurationCoreObjectId != m_ConfigurationObjectId &&
                    serverConfigReader.ReadRuntimeEnabledFlag(referencedServerConfig.ConfigurationCoreObjectId))
                {
                    using (var parseStream = serverConfigReader.ReadXmlInterface(referencedServerConfig.ConfigurationCoreObjectId))
                    {
                        if (parseStream != null)
                        {
                            // Every stored stream is parsed with no flags, so aliases and locales
                            // are taken only from the file.
                            var parseFlags = UaXmlParserOptions.ParseFlags.None;
                            if (!opcParser.ParseStream(parseStream, referencedServerConfig.ConfigurationCoreObjectId, parseFlags))
                            {
                                return false;
                            }

                            ApplyXmlExtensions(serverConfigReader, opcParser.UaNodeSet, referencedServerConfig.ConfigurationCoreObjectId);
                        }
                    }
                }
            }

            // Upper size limit passed to ParseFile for the imported file.
            long maxFileSize = 275000000;
            var flags = UaXmlParserOptions.ParseFlags.ParseLocale | UaXmlParserOptions.ParseFlags.ParseDuplicateAliases | UaXmlParserOptions.ParseFlags.ParseWithAlias;

            // The cancelable is handed to the parser. A failed or cancelled file parse ends in
            // false without ParseStreamsCompleted.
            if (!opcParser.ParseFile(fileName, m_ConfigurationObjectId, flags, maxFileSize, cancelable))
            {
                hasErrors = true;
                return false;
            }

            // Unlike the first overload, no filter and no display locale are set on the node set
            // here.
            opcParser.ParseStreamsCompleted();
            return true;
        }

        /// <summary>
        /// Returns a culture name. The current UI culture is used when the factory is not the
        /// concrete ServiceFactory, when no project config object is found, or when the project has
        /// no current culture. Otherwise the project's culture name is returned.
        /// </summary>
        public string GetCultureUiInfo()
        {
            ServiceFactory serviceFactory = m_ServiceFactory as ServiceFactory;
            if (serviceFactory == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }

            // May be null when no handler was found; it is still passed to GetConfigObject.
            string serverConfigurationCoreObjetId = m_ServerConfigurationDataHandler?.GetConfigurationCoreObjectId();

            IProjectLanguageService projectLanguageService = serviceFactory.GetService(typeof(BusinessLogic.Services.IProjectLanguageService))
                as BusinessLogic.Services.IProjectLanguageService;

            Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigObject project = projectLanguageService?.GetConfigObject(serverConfigurationCoreObjetId); //lint !e1014 // no need to know other platforms

            if (project == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }

            CultureInfo activeCulture = projectLanguageService?.GetCurrentCulture(project);

            if (activeCulture == null)
            {
                return CultureInfo.CurrentUICulture.TextInfo.CultureName;
            }

            return activeCulture.Name;
        }
        /// <summary>
        /// Like the first read, but every runtime-enabled configuration, including this one, is
        /// parsed, with aliases taken from the first stream only. No completion, filter or locale
        /// step follows.
        /// </summary>
        private bool ParseStream(out IUaXmlParser opcParser)
        {
            opcParser = UaXmlParserFactory.Create(null);

            var serverConfigurationDataProvider = m_ServiceFactory?.GetService<IServerConfigurationDataProvider>();
            if (serverConfigurationDataProvider == null)
            {
                return false;
            }

            var parseFlags = UaXmlParserOptions.ParseFlags.ParseWithAlias;
            var serverConfigReader = ServerConfigReader;

            foreach (var config in serverConfigurationDataProvider.GetConfigurations(ServerConfigurationObject.GetTarget().Id.ToString()))
            {
                if (serverConfigReader.ReadRuntimeEnabledFlag(config.ConfigurationCoreObjectId))
                {
                    using (var parseStream = serverConfigReader.ReadXmlInterface(config.ConfigurationCoreObjectId))
                    {
                        if (parseStream != null)
                        {
                            if (!opcParser.ParseStream(parseStream, config.ConfigurationCoreObjectId, parseFlags))
                            {
                                return false;
                            }

                            parseFlags = 0;
                            ApplyXmlExtensions(serverConfigReader, opcParser.UaNodeSet, config.ConfigurationCoreObjectId);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Looked up again on each access; null when the navigation service is missing.
        /// </summary>
        private ICoreObject ServerConfigurationObject => m_ObjectFrameNavigationService?.LookupCoreObject(m_ConfigurationObjectId);

        /// <summary>
        /// Replaces the node set's extension information for one configuration with the stored
        /// list; nothing changes when the reader returns null.
        /// </summary>
        private void ApplyXmlExtensions(IServerConfigurationDataReader reader,
            Siemens.Welrator.OpcUa.Base.Types.UaNodeSet nodeSet, string coreObjectId)
        {
            var extensionInformationList = reader.ReadXmlExtensions(coreObjectId);
            if (extensionInformationList != null)
            {
                nodeSet.ReplaceSimaticExtensionInformation(extensionInformationList, coreObjectId);
            }
        }

        /// <summary>
        /// Each access builds a new reader, so the methods keep one in a local for the whole loop.
        /// </summary>
        private IServerConfigurationDataReader ServerConfigReader => new ConfigurationDataReader(m_ObjectFrameNavigationService);
	}
}
