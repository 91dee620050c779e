/*
 * Turns project language changes into refresh notifications for the OPC UA client interface. Init
 * looks up the config object for a core object id through IProjectLanguageService. It then finds
 * the project object behind that config object and subscribes to the read and write
 * EditingCultureChangedEvent of its culture manager. Each handler queries the current culture of
 * the stored config object and then posts a notification through
 * IOpcUaClientInterfaceNotificationService. Services are fetched from the factory on every use,
 * and a missing service turns the step into a no-op.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.CommonServices.SettingsService;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
	using System;
	using IServiceProvider = System.IServiceProvider;

    /// <inheritdoc />
    internal class LanguageNotificationService : ILanguageNotificationService
    {
        /// <summary>
        /// Stays null when the constructor receives null; every service property below then yields
        /// null, and the handlers do nothing.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Set by Init from the config object lookup and reused by both culture-change handlers; it
        /// is null if the lookup failed.
        /// </summary>
        private Welrator.HwConfiguration.Basics.Basics.IConfigObject m_ConfigObject;

        private const string c_ServiceSettingExportId = "OPCUA/ServerInterfaceSettings/ExportPath";
        private const string c_ServiceSettingImportId = "OPCUA/ServerInterfaceSettings/ImportPath";
        private const string c_UserName = "General/Application/UserName";
        private const string c_GeneralApplication = "General/Application";
        private const string c_CurrentGuiLanguage = "_PREDEFINED/LANGUAGE/CURRENT_GUI_LANGUAGE";

        #region Constructor
        public LanguageNotificationService(IServiceFactory serviceFactory)
        {
            if (serviceFactory == null)
                return;

            m_ServiceFactory = serviceFactory;
        }

        #endregion
        #region Private properties
        /// <summary>
        /// Yields null unless the injected factory is the concrete ServiceFactory type, and that
        /// disables every service lookup below.
        /// </summary>
        private ServiceFactory ServiceFactory
        {
            get
            {
                return m_ServiceFactory as ServiceFactory;
            }
        }

        /// <summary>
        /// Resolved on every access rather than cached, so each notification goes to whatever
        /// instance the factory returns at that moment.
        /// </summary>
        private IOpcUaClientInterfaceNotificationService NotificationService
        {
            get
            {
                var serviceFactory = ServiceFactory;
                return serviceFactory?.GetService(typeof(IOpcUaClientInterfaceNotificationService)) as IOpcUaClientInterfaceNotificationService;
            }
        }

        /// <summary>
        /// Returns the project language service, which is used both to find the config object for
        /// an id and to query its current culture.
        /// </summary>
        private IProjectLanguageService ConfigurationObjectFinderService
        {
            get
            {
                var serviceFactory = ServiceFactory;
                return serviceFactory?.GetService(typeof(IProjectLanguageService)) as IProjectLanguageService;
            }
        }

        private ISettingsService SettingsService
        {
            get
            {
                var serviceFactory = ServiceFactory;
                return serviceFactory?.GetService(typeof(ISettingsService)) as ISettingsService;
            }
        }
        #endregion

        /// <summary>
        /// Only the project-level culture events are wired here; calling Init twice adds the
        /// handlers twice, so each culture change would then notify twice.
        /// </summary>
        void ILanguageNotificationService.Init(string coreObjectId)
        {
            SetupProjectLanguageEvents(coreObjectId);
        }

        /// <summary>
        /// Registers Application_ChangeCurrentLanguage for changes of the current GUI language
        /// setting; nothing happens if the settings service is unavailable.
        /// </summary>
        private void SetupApplicationLanguageEvents()
        {
            var settingsService = SettingsService;
            settingsService?.AddSettingChangedEventHandler(c_CurrentGuiLanguage, Application_ChangeCurrentLanguage);

        }

        /// <summary>
        /// Reacts to a GUI language change by asking the client interface to refresh its tree
        /// nodes; the sender and event arguments are not inspected.
        /// </summary>
        private void Application_ChangeCurrentLanguage(object sender, SettingChangedEventArgs args)
        {
            var notificationService = NotificationService;
            notificationService?.Notify(new RefreshTreeNodesNotification());
        }

        private void SetupProjectLanguageEvents(string coreObjectId)
        {
            var configurationObjectFinderService = ConfigurationObjectFinderService;
            var configObject = configurationObjectFinderService?.GetConfigObject(coreObjectId);
            m_ConfigObject = configObject as Welrator.HwConfiguration.Basics.Basics.IConfigObject;

            // The lookup result wraps an inner ConfigObject, and the project link is navigated
            // from that inner object, not from the wrapper.
            var coConfigObject = (Welrator.HwConfiguration.Basics.Basics.IConfigObject)configObject?.ConfigObject;
            var projectObjects = coConfigObject?.LinkAccess.GetObjects("LinkNavigator", "GetProjectStatic");
            Welrator.HwConfiguration.Basics.Basics.IConfigBase projectObject = null;
            // Only the first linked project object is used; a null or empty result leaves
            // projectObject null, and setup then stops at the next check.
            if (projectObjects != null && projectObjects.Count > 0)
                projectObject = projectObjects[0];

            var readApplication = (projectObject as IServiceProvider)?.GetService(typeof(ICultureManagerReadEvents)) as ICultureManagerReadEvents;
            // Both event sources must exist before either handler is attached, so the subscription
            // is all or nothing.
            if (readApplication == null)
            {
                return;
            }

            var writeApplication = (projectObject as IServiceProvider)?.GetService(typeof(ICultureManagerWriteEvents)) as ICultureManagerWriteEvents;
            if (writeApplication == null)
            {
                return;
            }

            readApplication.EditingCultureChangedEvent += ReadEvent_EditingCultureChangedEvent;
            writeApplication.EditingCultureChangedEvent += WriteEvent_EditingCultureChangedEvent;
        }

        /// <summary>
        /// Fires when the editing culture is written; after the culture query it posts a rebuild of
        /// the server interface list, not of the tree nodes.
        /// </summary>
        private void WriteEvent_EditingCultureChangedEvent(object sender, EventArgs e)
        {
            var configurationObjectFinderService = ConfigurationObjectFinderService;
            configurationObjectFinderService?.GetCurrentCulture(m_ConfigObject);

            var notificationServiceRefresh = new RebuildTreeNodesNotification();
            var notificationServiceRebuild = new RebuildServerInterfaceListNotification();
            NotificationService?.Notify(notificationServiceRebuild);
        }

        /// <summary>
        /// Mirrors the write handler but posts RebuildTreeNodesNotification, so only the tree nodes
        /// are rebuilt.
        /// </summary>
        private void ReadEvent_EditingCultureChangedEvent(object sender, EventArgs e)
        {
            var configurationObjectFinderService = ConfigurationObjectFinderService;
            configurationObjectFinderService?.GetCurrentCulture(m_ConfigObject);

            // Trigger updating all tree nodes
            var notificationServiceRebuild = new RebuildTreeNodesNotification();
            NotificationService?.Notify(notificationServiceRebuild);
        }
    }
}
