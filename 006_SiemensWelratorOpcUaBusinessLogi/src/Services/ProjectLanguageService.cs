/*
 * Resolves config objects and project culture information for the OPC UA business logic.
 * GetConfigObject loads the OPC UA service DLC and looks the core object id up through the object
 * frame navigation service. It then hands the resolved core object to the basics facade DLC to get
 * the config object. The culture members walk from a config object's inner ConfigObject to its
 * first linked project object and ask that object for its ICultureManager. The EditingCulture of
 * that manager serves as the current culture.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.CommonServices.SettingsService;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.OpcUa.BusinessLogic.Base;
	using System.Globalization;

    /// <inheritdoc />
    internal class ProjectLanguageService : IProjectLanguageService
    {
        /// <summary>
        /// Left null when the constructor receives null, and GetConfigObject then always returns
        /// null.
        /// </summary>
        private readonly Siemens.Automation.Basics.IDlcManager m_DlcManager;

        #region Constructor
        public ProjectLanguageService(Siemens.Automation.Basics.IDlcManager dlcManager)
        {
            if (dlcManager == null)
                return;

            m_DlcManager = dlcManager;

        }
        #endregion

        Welrator.HwConfiguration.Basics.Basics.IConfigObject IProjectLanguageService.GetConfigObject(string coreObjectId)
        {
            if (coreObjectId == null)
                return null;

            var dlcManager = m_DlcManager;
            if (dlcManager == null)
            {
                return null;
            }

            // The DLC is loaded by name and must expose IOpcUaService as the concrete
            // OpcUaService, whose ServiceFactory supplies the navigation service.
            var opcUaServiceProvider = dlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as System.IServiceProvider;
            var opcUaService = opcUaServiceProvider?.GetService(typeof(IOpcUaService)) as OpcUaService;
            var serviceFactory = opcUaService.ServiceFactory;
            var objectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();
            var serverInterface = objectFrameNavigationService?.LookupCoreObject(coreObjectId);
            var coreObject = serverInterface?.GetTarget();

            // An id that cannot be looked up, or whose reference has no target, ends here with
            // null.
            if (coreObject == null)
                return null;

            var browserServiceProvider = dlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as Siemens.Welrator.HwConfiguration.Basics.Basics.IEvvazaBasicsFacade;
            return browserServiceProvider?.GetConfigObject(coreObject);
        }

        ICultureManager IProjectLanguageService.GetCultureManager(Welrator.HwConfiguration.Basics.Basics.IConfigObject configObject)
        {
            return GetCultureManager(configObject);
        }

        /// <summary>
        /// Returns null when the project object offers no culture manager.
        /// </summary>
        CultureInfo IProjectLanguageService.GetCurrentCulture(Welrator.HwConfiguration.Basics.Basics.IConfigObject configObject)
        {
            var cultureManager = GetCultureManager(configObject);
            return cultureManager?.EditingCulture;
        }

        private static ICultureManager GetCultureManager(
            Welrator.HwConfiguration.Basics.Basics.IConfigObject configObject)
        {
            // Uses the same navigation as LanguageNotificationService's setup: the inner
            // ConfigObject, then the LinkNavigator/GetProjectStatic link, taking only the first
            // entry.
            var coConfigObject = (Welrator.HwConfiguration.Basics.Basics.IConfigObject)configObject.ConfigObject;
            var projectObjects = coConfigObject.LinkAccess.GetObjects("LinkNavigator", "GetProjectStatic");
            Welrator.HwConfiguration.Basics.Basics.IConfigBase projectObject = null;
            if (projectObjects != null && projectObjects.Count > 0)
                projectObject = projectObjects[0];

            // No project object gives null; otherwise the project object is cast directly to
            // IServiceProvider, so an object without that interface throws InvalidCastException
            // instead of yielding null.
            return (projectObject != null ? ((System.IServiceProvider)projectObject).GetService(typeof(ICultureManager)) : null) as ICultureManager;
        }
    }
}
