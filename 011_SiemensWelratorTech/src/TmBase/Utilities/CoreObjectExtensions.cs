namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Automation.CommonServices.ReleaseManagement;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.PlcLanguages.TechnologicalService;
    using System;
    using System.Runtime.CompilerServices;

    public static class CoreObjectExtensions
    {
        /// <summary>
        /// Gets the property adapter of a type attribute set property.
        /// (e.g. PropertiesAdapter in Siemens.Welrator.Lang.Model.Blocks namespace)
        /// </summary>
        /// <typeparam name="TAttributeSet">The type of the attribute set.</typeparam>
        /// <param name="coreObject">The core object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// Property Adapter
        /// </returns>
        public static IPropertyAdapter GetPropertyAdapter<TAttributeSet>(this ICoreObject coreObject, string propertyName)
        {
            // Example: for an attribute set type A.B and property "X", the lookup key is "A.B.X".
            string propertyFullName = string.Format("{0}.{1}", typeof(TAttributeSet).FullName, propertyName);
            return GetPropertyAdapter(coreObject, propertyFullName);
        }

        public static IPropertyAdapter GetPropertyAdapter(this ICoreObject coreObject, string propertyName)
        {
            // GetService returns null for invalid objects, so this indexer access then throws a
            // NullReferenceException.
            return coreObject.GetService<IPropertyContainer>()[propertyName];
        }

        public static IWorkingContext GetWorkingContext(this ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                throw new ArgumentNullException("coreObject");
            }

            return ((IDlc)coreObject.Context).WorkingContext;
        }

        /// <summary>Retrieves the ID of the service for a technology object or System definition</summary>
        /// <param name="coreObject">Technology object or System definition</param>
        /// <returns>ID of the service for the given core object</returns>
        public static string GetSubtypeSpecificServiceId(this ICoreObject coreObject)
        {
            var service = coreObject.LoadDlc<ITechnologicalService>("Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService");

            // The loaded service is not null-checked, so a failed load throws here.
            return service.GetServiceId(coreObject);
        }

        /// <summary>Create a service instance for the given technology object or System definition.</summary>
        /// <param name="coreObject">Technology object or System definition for that a service shell be returned</param>
        /// <param name="contextToLoadIn">Context to load service in. If omitted, the working context of <paramref name="coreObject"/> will be used.</param>
        /// <returns>The tech object specific service</returns>
        public static IServiceProvider LoadSubtypeSpecificService(this ICoreObject coreObject, IWorkingContext contextToLoadIn = null)
        {
            // The context passed in wins; only without it is the core object's own working context
            // used.
            IWorkingContext wctx = contextToLoadIn ?? GetWorkingContext(coreObject);
            var serviceId = GetSubtypeSpecificServiceId(coreObject);
            return wctx.LoadDlc<IServiceProvider>(serviceId);
        }

        /// <summary>
        /// Checks if <paramref name="corObj"/> is valid
        /// </summary>
        /// <param name="corObj">core object</param>
        /// <returns>if the object is valid</returns>
        public static bool IsObjectValid(this ICoreObject corObj)
        {
            // Deleted, invalid and TRef objects all count as not valid.
            return corObj != null && !corObj.IsDeleted && corObj.IsValid && !corObj.IsTRef;
        }

        /// <summary>
        /// Checks if <paramref name="corObj"/> is editable
        /// </summary>
        /// <param name="corObj">core object</param>
        /// <returns>if the object is editable</returns>
        public static bool CanEdit(this ICoreObject corObj)
        {
            return corObj.IsObjectValid() && !corObj.IsReadOnly;
        }

        /// <summary>
        /// Gets the specified service of a given object.
        /// </summary>
        /// <typeparam name="T">Specified service type</typeparam>
        /// <param name="coreObject">core object</param>
        /// <returns>the found service,otherwise null</returns>
        public static T GetService<T>(this ICoreObject coreObject) where T : class
        {
            if (coreObject == null)
            {
                return null;
            }

            // IsObjectValid already excludes TRef, so the second condition repeats that rule.
            if (coreObject.IsObjectValid() && !coreObject.IsTRef)
            {
                return (T) ((IServiceProvider) coreObject).GetService(typeof (T));
            }

            return null;
        }

        /// <summary>
        ///   Checks whether all required products for the pre-condition are installed based on the target device of the
        ///   given <paramref name="coreObject" /> is valid.
        /// </summary>
        /// <param name="coreObject">The core object.</param>
        /// <returns>
        ///   <c>True</c> if all required products are installed; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentException">If coreObject is null.</exception>
        public static bool AreRequiredProductsInstalled(this ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                throw new ArgumentNullException("coreObject");
            }

            bool result = false;
            // Products are checked for the target of the object; with no target, or with no
            // release management service, the result is false.
            ICoreObject target = coreObject.GetTarget();
            if (target != null)
            {
                var wCtx = target.GetWorkingContext();
                var releaseManagementService = wCtx.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService") as IReleaseManagementService;
                if (releaseManagementService != null && releaseManagementService.AreProductsInstalled(new[] {target}))
                {
                    result = true;
                }
            }
            return result;
        }

        public static string GetSubtype(this ICoreObject corObj)
        {
            if (corObj != null && corObj.IsObjectValid())
            {
                var coreAttributes = corObj.GetAttributeSet(typeof (ICoreAttributes)) as ICoreAttributes;
                if (coreAttributes != null)
                {
                    return coreAttributes.Subtype;
                }
            }

            // Invalid objects and objects without core attributes give an empty subtype, so the
            // prefix and equality checks below are simply false for them.
            return "";
        }

        public static bool IsTO(this ICoreObject coreObject)
        {
            if (coreObject == null || !coreObject.IsObjectValid())
            {
                return false;
            }

            var objectType = coreObject.GetObjectType();
            return objectType.IsTypeOf(TechnologicalDataBlockData.FullName);
        }

        public static bool IsTOTM(this ICoreObject coreObject)
        {
            // Only subtypes that start with "DB.TO.TM." count here, and this check is
            // case-sensitive, unlike the two equality checks below.
            return coreObject.IsTO() && coreObject.GetSubtype().StartsWith("DB.TO.TM.");
        }

        public static bool IsHSC1500(this ICoreObject coreObject)
        {
            return coreObject.IsTO() && coreObject.GetSubtype().Equals("DB.TO.TM.HSC1500", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsSSIENC(this ICoreObject coreObject)
        {
            return coreObject.IsTO() && coreObject.GetSubtype().Equals("DB.TO.TM.SSIENC", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <param name="corObj">The core object.</param>
        /// <returns>Returns the version.</returns>
        public static string GetVersion(this ICoreObject corObj)
        {
            if (corObj != null && corObj.IsObjectValid())
            {
                var plcHeaderData = corObj.GetAttributeSet(typeof (IPlcHeaderData)) as IPlcHeaderData;
                if (plcHeaderData != null)
                {
                    return plcHeaderData.HeaderVersion;
                }
            }

            return "";
        }

        /// <summary>
        /// Gets the version identifier.
        /// </summary>
        /// <param name="corObj">The core object.</param>
        /// <returns>Returns the version identifier.</returns>
        public static string GetVersionID(this ICoreObject corObj)
        {
            if (corObj != null && corObj.IsObjectValid())
            {
                var coreTypeObjectAttributes = corObj.GetAttributeSet(typeof (ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;
                if (coreTypeObjectAttributes != null)
                {
                    // The identifier is lower-cased so that comparisons do not depend on case.
                    return coreTypeObjectAttributes.VersionId.ToString().ToLowerInvariant();
                }
            }

            return "";
        }
    }
}
