/*
 * Acts as the plugin's entry point for creating and describing technological objects. It wraps
 * core objects in EmcDomainClass business logic objects and answers service lookups. For the
 * add-new dialog it reports a fixed type name, icon and description, with no filtering. OpenEditor
 * runs the configuration editor command for a newly added object. OnCreate attaches the package
 * container for a fixed package and version, then asks release management to update the object's
 * product versions.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Siemens.Welrator.Tech.EasyMotionControl
{
    internal class MainServiceProvider : BusinessLogicObjectFactory,
                                         IAddNewTOSupport,
      	                                 IServiceProvider,
                                         IIECPLCreateHook
    {
        /// <summary>
        /// Immutable pair of package name and version string, filled only by GetPackageVersionInfo.
        /// </summary>
        private struct PackageVersionInfo
        {
            private readonly String m_Package;
            private readonly String m_Version;

            public PackageVersionInfo(String package, String version)
            {
                m_Package = package;
                m_Version = version;
            }

            public String Package
            {
                get { return m_Package; }
            }

            public String Version
            {
                get { return m_Version; }
            }
        }

        /// <summary>
        /// LanguageEditorSupport and ObjectClassification are created fresh on each request. The
        /// four interfaces this class implements return this instance, and any other type yields
        /// null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ILanguageEditorSupport))
                return new Tfp.LanguageEditorSupport.LanguageEditorSupport();
            if (serviceType == typeof(IAddNewTOSupport))
                return this;
            if (serviceType == typeof(IBusinessLogicObjectFactory))
                return this;
            if (serviceType == typeof(IServiceProvider))
                return this;
            if (serviceType == typeof(IIECPLCreateHook))
                return this;
            if (serviceType == typeof(IObjectClassification))
                return new ObjectClassification();
            return null;
        }

        /// <summary>
        /// The selected item is ignored here and in the next two methods, so every entry gets the
        /// same icon, type name and description.
        /// </summary>
        public Icon GetTOTypeIcon(IFilterElement selectedItem)
        {
            return EditorResource.ICO_PE_PresTOPosAxisNormal;
        }

        public string GetTOType(IFilterElement selectedItem)
        {
           return "AXIS_REF [UDT 1]";
        }

        public string GetTOLongDescription(IFilterElement selectedItem)
        {
            return EditorResource.EMCDescription;
        }

        /// <summary>
        /// Every feature is reported as available, whatever the controller or item.
        /// </summary>
        public LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
        {
            return LCSFilterResults.ResultIsNotFiltered;
        }

        public void OpenEditor(NameObjectCollection arguments)
        {
            ICommandProcessor processor = (ICommandProcessor)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
            // A missing processor, null arguments or no TechnologicalObject entry each end the
            // call without opening anything. The entry must be an ICoreObject or the cast throws.
            if (processor == null)
                return;

            if (arguments == null || arguments["TechnologicalObject"] == null)
                return;
            ICoreObject createdTo = (ICoreObject)arguments["TechnologicalObject"];

            ICommand command = processor.CreateCommand("EasyMotionControl.OpenEditorFromPNV.Configuration", new ICoreObject[] { createdTo });
            processor.Execute(command);
        }

        public override IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, Int32 serviceCookie)
        {
            // Each core object gets its own new EmcDomainClass wrapper.
            return new EmcDomainClass(coreObject);
        }

        /// <summary>
        /// Sets the new object.
        /// </summary>
        /// <param name="createdObject">IIECPLObject reference.</param>
        /// <param name="hookContext">The hook context.</param>
        public void OnCreate(IIECPLObject createdObject, HookingContext hookContext)
        {
            if (createdObject == null)
                return;

            // Objects created as a new version keep their existing package setup.
            if (hookContext != HookingContext.CreateAsNewVersion)
                SetPackageContainerForTO(createdObject.CoreObject);
        }

        /// <summary>
        /// Each step returns quietly when a service, the container or the object's support
        /// interface is unavailable, so the object can end up without a container and no error is
        /// raised.
        /// </summary>
        private void SetPackageContainerForTO(ICoreObject corObj)
        {
            var packageContainerService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService") as IPackageContainerService;
            if (packageContainerService == null)
                return;

            IPackageContainer packageContainer = null;
            var pkgVersionInfo = GetPackageVersionInfo();
            var pkgVersion = new PackageVersion(pkgVersionInfo.Version);
            // The container is fetched by package name and parsed version only after its package
            // is known to exist.
            if (packageContainerService.PackageContainerExists(pkgVersionInfo.Package))
            {
                packageContainer =
                    packageContainerService.GetPackageContainer(pkgVersionInfo.Package, pkgVersion);
            }

            if (packageContainer == null)
                return;

            IServiceProvider serviceProvider = corObj as IServiceProvider;
            if (serviceProvider != null)
            {
                IPackageContainerSupport packageContainerSupport =
                    serviceProvider.GetService(typeof(IPackageContainerSupport)) as IPackageContainerSupport;
                if (packageContainerSupport != null)
                {
                    // Product versions are updated only after the container is added, and only for
                    // this one object.
                    packageContainerSupport.Add(packageContainer);

                    //Update all package versions.
                    IReleaseManagementService configurationRevisionService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService") as IReleaseManagementService;
                    if (configurationRevisionService != null)
                        configurationRevisionService.UpdateProductVersions(new[] { corObj });
                }
            }
        }

        private static PackageVersionInfo GetPackageVersionInfo()
        {
            // Package name and version are fixed here; SetPackageContainerForTO parses the version
            // string with PackageVersion.
            return new PackageVersionInfo("Siemens.Welrator.Tech.EasyMotionControl", "2.0.0.0.0");
        }
    }
}
