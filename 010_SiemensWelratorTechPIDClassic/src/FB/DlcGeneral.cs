using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInternal;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.Tech.Framework;
using System;
using System.Collections.Generic;
using Siemens.Welrator.Tech.PIDClassic.FB.HelperClass;


namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    /// <summary>
    /// This class is an implementation of the IIECPLCreateHook interface and subscribes to the 
    /// created call of the IECPLDlc. The implementation of OnCreate mechanism retrieves 
    /// the created IECObject and Insert the packageContainer based on the library version
    /// </summary>
    internal class DlcGeneral
        : AbstractIECPLBlockCompiler,
    IIECPLCreateHook
    {
        #region Defines
        public DlcGeneral()
        {
        }
        #endregion

        #region IIECPLCreateHook member implementation

        //IIECPLCreateHook
        void IIECPLCreateHook.OnCreate(IIECPLObject createdObject, HookingContext hookContext)
        {
            // Copies are skipped so a copied object keeps the package container it already has.
            if (createdObject == null || hookContext == HookingContext.Copy )
                return;

            // Only PID classic objects get a package container.
            if (!createdObject.CoreObject.IsObjectForPIDClassic())
                return;            

            SetPackageContainerForTO(createdObject.CoreObject);
        }

        /// <summary>
        /// Get the PackageContainer name and version if Exist and insert it to technological object
        /// </summary>
        void SetPackageContainerForTO(ICoreObject coreObject)
        {
            // Every missing service, container or interface below ends the method quietly without
            // any message.
            IPackageContainerService pcService =
                        WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService") as IPackageContainerService;

            if (pcService == null) 
                return;
            IPackageContainer pc = null;

            string pcName; string pcVersion;
            // The out arguments are passed in the order pcVersion, pcName.
            GetPackageVersionInfo(coreObject, out pcVersion, out pcName);
            // A container is requested only when it exists, so GetPackageContainer is never called
            // with an unknown id.
            if (pcService.PackageContainerExists(pcVersion))
            {
                pc = pcService.GetPackageContainer(pcVersion,new PackageVersion(pcName));
            }
            if (pc == null)
            {
                return;
            }
            
            IServiceProvider provider = coreObject as IServiceProvider;
            if (provider == null) 
                return;

            IPackageContainerSupport pkgSupport = provider.GetService(typeof (IPackageContainerSupport)) as IPackageContainerSupport;            
            if (pkgSupport == null) 
                return;

            // Product versions are updated only after the container is added, so they take the new
            // container into account.
            pkgSupport.Add(pc);
            var releaseManagementService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService") as IReleaseManagementService;            
            if (releaseManagementService == null)
                return;

            releaseManagementService.UpdateProductVersions(new List<ICoreObject>(){coreObject});
        }

        /// <summary>
        /// Retrieves the PackageContainer name and version after Interrogating library version
        /// </summary>
        /// <param name="coreObject">core object of the TO</param>
        /// <param name="packageContainerName">package container name to be set based on library v1.0/v2.x</param>
        /// <param name="packageContainerVersion">package container version to be set based on library v1.0/v2.x</param>
        void GetPackageVersionInfo(ICoreObject coreObject, out string packageContainerName, out string packageContainerVersion)
        {
            // The V12 values are the default; if attributes, the library service or the target is
            // missing, they are kept.
            packageContainerVersion = PackageContainerVersionV12;
            packageContainerName = PackageContainerNameV12;            
            var csAttributes = coreObject.GetAttributeSet(typeof (ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;

            var plcLibrary = WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryServiceInternal;
            var target = Util.GetControllerTarget(coreObject);

            if (csAttributes == null || plcLibrary == null || target == null)
                return;

            // Only a library display version of exactly "V1.0" selects the older container; any
            // other version keeps V12.
            if(plcLibrary.GetDisplayVersion(csAttributes.TypeObjectId, target) == "V1.0")
            {
                packageContainerVersion = PackageContainerVersionV11;
                packageContainerName = PackageContainerNameV11;
            }
        }

        #endregion

        protected override string FeedbackServiceId { get { return "PIDClassic"; } }

        protected override string ErrorMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_ERROR"; } }

        protected override string WarningMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_WARNING"; } }

        #region defines

        private const string PackageContainerVersionV11 = "2.0.0.0.0";

        private const string PackageContainerNameV11 = "Siemens.Welrator.Tech.PidClassicControl";

        private const string PackageContainerVersionV12 = "2.0.0.0.1";

        private const string PackageContainerNameV12 = "Siemens.Welrator.Tech.PidClassicControl.V12";
        #endregion
    }
}
