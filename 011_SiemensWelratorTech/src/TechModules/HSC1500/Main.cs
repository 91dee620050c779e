using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.Common;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Step7.LangEditorSupport;
using Action = Siemens.Automation.ObjectFrame.Meta.Action;
using PropertyContainer = Siemens.Welrator.Tech.TechModules.DataBinding.PropertyContainer;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    /// <summary>
    /// Plug-in entry object for the counter module; it supplies the icon property, stamps release
    /// package data on new modules and adjusts hardware links on copy.
    /// </summary>
    internal class Main : AbstractDlc, IPropertyContainerExtender, IIECPLCreateHook, IIECPLCopyHook
    {
        #region Private Fields

        private PropertyContainer m_Properties;
        private IAddNewTOSupport m_AddNewTOSupport;

        #endregion

        #region Interface Properties
        #region IObjectContainerExtender

        /// <summary>
        /// Das PropertyContainer-Objekt für das TechBlock
        /// </summary>
        private IPropertyContainer MProperties
        {
            get
            {
                // Built lazily on first access and reused afterwards; Dispose releases it only if
                // it was ever created.
                if (m_Properties == null)
                {
                    var icon = new BaseIconPropertyAdapter(this, CommonResource.ICO_TEC_HighSpeedCounter);
                    m_Properties = new PropertyContainer(new IPropertyAdapter[] { icon });
                }
                return m_Properties;
            }
        }

        public event EventHandler ObjectChanged;

        /// <summary>
        /// 327 VGL RO Liste des Hinzufügen von Properties
        /// </summary>
        public IList<string> Properties
        {
            get { return MProperties.Properties; }
        }
        #endregion
        #endregion

        #region Interface Methods

        #region IObjectContainerExtender

        /// <summary>
        /// 328 VGL Holt IPropertyAdapter anhand des Namens
        /// </summary>
        public IPropertyAdapter this[string name]
        {
            get { return MProperties[name]; }
        }
        #endregion
        #endregion

        #region IIECPLCreateHook

        /// <summary>
        /// Executes any creation actions.
        /// </summary>
        /// <remarks>
        /// This function iss called by IEC PL, to do additional actions after an object was created.
        /// </remarks>
        /// <param name="createdObject"> The created object</param>
        /// <param name="hookContext"> The context of the hook</param>
        public void OnCreate(IIECPLObject createdObject, HookingContext hookContext)
        {
            if (createdObject == null)
            {
                return;
            }

            // Objects being loaded already carry their package data, so only genuinely new objects
            // are stamped.
            if (hookContext != HookingContext.Loading)
            {
                // Set package properties needed for TO action
                SetPackageContainerForTO(createdObject.CoreObject);
            }
        }

        #endregion

        #region IIECPLCopyHook

        /// <summary>
        /// Executes any copy actions.
        /// </summary>
        /// <remarks>
        /// This function is called by IEC PL, to do additional actions after an object was copied.
        /// </remarks>
        /// <param name="action"> The action needs to have values CopyAndPaste, Action.TOApplyConfiguration</param>
        /// <param name="sourceObject"> The object which was copied.</param>
        /// <param name="targetObject"> The copied object.</param>
        /// <param name="copyContext"> All copy related information.</param>
        public void OnCopy(Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            // The switch reads the action from copyContext, not the action parameter; other
            // actions fall through with no change.
            switch (copyContext.Action)
            {
                case Action.CopyAndPaste:
                    // A pasted copy must not keep pointing at the same hardware channel as its
                    // source, so the link is emptied.
                    ResetHardwareConnection(targetObject);
                    break;

                case Action.TOApplyConfiguration:
                    ApplyConfigurationToSelectedHardwareObject(targetObject);
                    break;
            }
        }

        private static void ResetHardwareConnection(ICoreObject targetObject)
        {
            using (TfBlock tfBlock = new TfBlock(targetObject))
            {
                // Both the hardware id and the channel number are cleared together so the copy is
                // left with no partial link.
                tfBlock.GetProperty("Configuration.HWID").Value = string.Empty;
                tfBlock.GetProperty("Configuration.ChannelNo").Value = string.Empty;
            }
        }

        private static void ApplyConfigurationToSelectedHardwareObject(ICoreObject targetObject)
        {
            IDomainObject offlineDomainObject = new OfflineDomainObject { CoreObject = targetObject };
            IPropertyContainer properties = offlineDomainObject.GetService<IPropertyContainer>();
            // Set without a command, so this change does not appear as a separate undo step; the
            // flag asks for resynchronization with the hardware.
            properties[@"ConfigurationProperties\OfflineProperties\SynchronizeConfiguration"].SetValueWithoutCommand(true);
        }

        #endregion

        #region Main Member

        /// <summary>
        /// 345 VGL Holt Service
        /// </summary>
        public object GetService(Type serviceType)
        {
            // IIECPLCopyHook is not listed here, so a request for it through GetService returns
            // null even though this class implements it.
            if (serviceType == typeof(IDlc) ||
                serviceType == typeof(IPropertyContainerExtender) ||
                serviceType == typeof(IIECPLCreateHook)
                )
            {
                return this;
            }

            if (serviceType == typeof(ILanguageEditorSupport))
            {
                // A new editor support object is made on every request; unlike AddNewTOSupport it
                // is not cached.
                return new LanguageEditorSupport(WorkingContext, null);
            }

            if (serviceType == typeof(IAddNewTOSupport))
            {
                return AddNewTOSupport;
            }

            return null;

        }

        /// <summary>
        /// Creates an AddNewTOSupport object.
        /// </summary>
        /// <remarks>
        /// The dlc is cached and cleared on Dispose.
        /// </remarks>
        private IAddNewTOSupport AddNewTOSupport
        {
            get { return m_AddNewTOSupport ?? (m_AddNewTOSupport = new AddNewTOSupport(WorkingContext)); }
        }

        /// <summary>
        /// Sets the package container for this TechBlock.
        /// </summary>
        /// <param name="corObj"> The core object.</param>
        private void SetPackageContainerForTO(ICoreObject corObj)
        {
            // Each missing service or container below ends the method quietly, leaving the object
            // without package data.
            var packageContainerService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService") as IPackageContainerService;

            if (packageContainerService == null)
            {
                return;
            }

            // Create package config for modules
            IPackageContainer packageContainer = null;
            PackageVersionInfo packageInfo = GetPackageVersionInfo(corObj);
            PackageVersion packageVersion = new PackageVersion(packageInfo.Version);

            // Checked first so GetPackageContainer is only called for a package that is known to
            // the service.
            if (packageContainerService.PackageContainerExists(packageInfo.Package))
            {
                packageContainer = packageContainerService.GetPackageContainer(packageInfo.Package, packageVersion);
            }

            if (packageContainer == null)
            {
                return;
            }

            var dataBindingTarget = corObj as IServiceProvider;

            if (dataBindingTarget == null)
            {
                return;
            }

            // Set package config
            var packageContainerSupport = dataBindingTarget.GetService(typeof(IPackageContainerSupport)) as IPackageContainerSupport;

            if (packageContainerSupport == null)
            {
                return;
            }

            // The product version update runs only after the container has been added, so project
            // properties see the new package.
            packageContainerSupport.Add(packageContainer);
            var releaseManagementService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService") as IReleaseManagementService;

            if (releaseManagementService == null)
            {
                return;
            }

            // Set product version so it is updated to project properties.
            releaseManagementService.UpdateProductVersions(new [] { corObj });
        }

        /// <summary>
        /// Gets the package info for technology objects.
        /// </summary>
        /// <param name="coreObject"> The core object.</param>
        private static PackageVersionInfo GetPackageVersionInfo(ICoreObject coreObject)
        {
            // The coreObject parameter is not used; every module receives the same package name
            // and version.
            return new PackageVersionInfo("Siemens.Welrator.Tech.TechModules.V12.0.1.0", "1.0.1.0.0");
        }
        #endregion

        #region Private structs
        /// <summary>
        /// Pairs a package name with its version string for SetPackageContainerForTO.
        /// </summary>
        private struct PackageVersionInfo
        {
            private readonly string m_Package;
            private readonly string m_Version;

            public PackageVersionInfo(string package, string version)
            {
                m_Package = package;
                m_Version = version;
            }

            public string Package
            {
                get { return m_Package; }
            }

            public string Version
            {
                get { return m_Version; }
            }
        }
        #endregion

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            m_Properties?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
