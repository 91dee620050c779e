/*
 * Creates and connects the business logic objects for OPC UA client and server configuration
 * objects, upgrades stored client connection data during conversion, and marks the owning EVVAZA
 * object dirty. The framework calls Attach first, and it stores the working context that object
 * creation and the dirty path depend on. For creation, the public method asks the protected type
 * switch for an object, sets its core object and connects it under the caller's cookie. Marking
 * dirty goes from an id to a core object through the navigation service, then up to the EVVAZA
 * parent and into its change observer.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ExtensionUtilities.Deprecated;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    /// <summary>
    /// BusinessLogicFactory
    /// </summary>
    internal class BusinessLogicFactory : IBusinessLogicObjectFactory, IDlc, IConvertInstanceHook, ICoreHook {
        /// <summary>
        /// Returns null for core objects that are neither client nor server configurations, so
        /// nothing is connected for them. Otherwise the result of coreObject.Connect is returned,
        /// not the new object itself.
        /// </summary>
        public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie) {
            var businessLogicObject = CreateBusinessLogicObject(coreObject);
            if(businessLogicObject != null) {
                ((dynamic)businessLogicObject).CoreObject = coreObject;
                return coreObject.Connect(serviceCookie, businessLogicObject);
            }
            return null;
        }

        #region IDlc

        /// <inheritdoc/>
        public bool Attach(IWorkingContext workingContext) {
            // Stored for later use by CreateBusinessLogicObject and SetEVVAZADirty, so Attach must
            // run before either of them. Attach always reports success.
            WorkingContext = workingContext;
            return true;
        }

        /// <inheritdoc/>
        public void PostAttach() {
        }

        /// <inheritdoc/>
        public void PreDetach() { 
        }

        /// <inheritdoc/>
        public void Detach() {
        }

        /// <inheritdoc/>
        public IDlc Clone(IWorkingContext workingContext) {
            // Cloning into another working context is not supported, and callers always get null.
            return null;
        }

        #endregion

        #region IDomainObject

        /// <inheritdoc/>
        public PreDetachResults CanUnload {
            get {
                // The factory never blocks unloading.
                return PreDetachResults.Ok;
            }
        }

        /// <inheritdoc/>
        public string ClassName => GetType().ToString();

        #endregion

        #region WorkingContext

        /// <summary>
        /// Provides access to the WorkingContext.
        /// </summary>
        public IWorkingContext WorkingContext { get; private set; }

        #endregion

        /// <summary>
        /// Request to set the <see cref="ICoreObject"/> to dirty.
        /// </summary>
        /// <param name="coreObjectId">ID of a <see cref="ICoreObject"/> used to find the EVVAZA object connected to it. 
        /// Preferably the root node.</param>
        public void SetEVVAZADirty(string coreObjectId) {
            // Each step is null-conditional, so a missing service DLC, service or service factory
            // leaves service null. The method then returns quietly below.
            var service = ((WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)
                ?.GetService(typeof(IOpcUaService)) as OpcUaService)
                ?.ServiceFactory.GetService<IObjectFrameNavigationService>();

            // An unknown id also gives null, and then nothing is marked dirty.
            var core = service?.LookupCoreObject(coreObjectId);
            if(core == null) {
                return;
            }
            SetEVVAZADirty(WorkingContext, core);
        }

        internal static void SetEVVAZADirty(IWorkingContext context, ICoreObject coreObject) {
            // The EVVAZA object is taken to be the parent of the given object's target. For
            // example, a node whose target is an interface folder leads to that folder's parent.
            var evvaZaCoreObject = coreObject?.GetTarget()?.GetParent();
            if(evvaZaCoreObject == null) {
                return;
            }

            var configObject = (context.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as Siemens.Welrator.HwConfiguration.Basics.Basics.IEvvazaBasicsFacade)?.GetConfigObject(evvaZaCoreObject);
            // The change observer is loaded through the working context of the config object's own
            // facade, not through the context passed in.
            var changeObserver = configObject?.EvvazaBasicsFacade.WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver.EvvazaChangeObserver") as Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver.IEvvazaChangeObserver;
            // This runs only when the observer was found, and that in turn needs a config object,
            // so configObject is not null here.
            changeObserver?.SetDirty(configObject.CoreObject);
        }

        #region ObjectFrame Hooks

        /// <inheritdoc/>
        protected IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject) {
            // Client configurations are checked first. Types other than the two below yield null.
            if(coreObject.IsTypeOf(typeof(OpcUaClientConfigurationData))) {
                return new ClientInterfaceBusinessLogicObject(WorkingContext);
            }

            if(coreObject.IsTypeOf(typeof(OpcUaServerConfigurationData))) {
                return new ServerInterfaceBusinessLogicObject(WorkingContext);
            }
            return null;
        }

        /// <inheritdoc/>
        public bool OnConvert(ICoreObject objectToConvert, IConvertInfo conversionInfo) {
            // Always returns true, including for a null object and for objects of other types.
            if(objectToConvert == null) {
                return true;
            }
            if(objectToConvert.IsTypeOf(typeof(OpcUaClientConfigurationData))) {
                var clientConnectionAttrSet = objectToConvert?.GetAttributeSet(typeof(IOpcUaClientConnectionData)) as IGenericAttributeSet;
                // The old "ServerAddress" value is read before anything is written, because it is
                // overwritten with an empty string two lines below.
                string serverAddress = clientConnectionAttrSet?.GetAttribute("ServerAddress")?.ToString();
                // Convert old value "ServerAddress" -> "DNSServerAddress"
                clientConnectionAttrSet?.SetAttribute("DNSServerAddress", serverAddress);
                // Then delete old value.
                clientConnectionAttrSet?.SetAttribute("ServerAddress", String.Empty);
            }
            return true;
        }
        #endregion
    }
}
