/*
 * Supplies the name and icon shown for a library master copy built from OPC UA configuration
 * objects, and adds one extra package container when the master copy is released.
 * ProvideInitializerData checks the incoming objects and type list, then sends them either to the
 * multi-type path or to a helper that matches objects by sub-type or by full core type name. A
 * single match gets a fixed icon and the object's own name. Several matches go through
 * GenerateMultiObjectInfo, which merges the type icon with a multiple-elements badge and builds a
 * localized name around the count. Attach must run first, because the icon merge and the release
 * step load services through the stored WorkingContext.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Library;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.Bl;
using BusinessLogicResources = Siemens.Welrator.OpcUa.Resources.BusinessLogic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    public class OpcUaMasterCopyInitSupport : IDlc, IRejectMasterCopyByTypeSupport, IMasterCopyInitSupport, IMasterCopyPostProcessSupport, IExtendedReleaseSupport
    {
        /// <summary>
        /// Assembly and resource type passed to SetResourceImage for the single-object icon;
        /// GenerateMultiObjectInfo reads its resources through the BusinessLogicResources type
        /// instead.
        /// </summary>
        private const string s_ResAssembly = "Siemens.Welrator.OpcUa.Bl.dll";
        private const string s_ResType = "Siemens.Welrator.OpcUa.Resources.BusinessLogic";

        /// <summary>
        /// These two are compared with GetObjectType().FullName, while the longer names below are
        /// only compared with entries of the objectTypes list; their trailing part reappears as the
        /// sub-type string given to ProcessObjectsBySubType.
        /// </summary>
        private const string s_ServerInterfaceCoreObjectType = "Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData";
        private const string s_ClientInterfaceCoreObjectType = "Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData";
        private const string s_ServerInterfaceObjectType = "Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.ServerConfiguration";
        private const string s_ReferenceNamespaceObjectType = "Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.ReferenceNamespace";
        private const string s_WelratorInterfaceObjectType = "Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.WelratorInterface";
        /// <summary>
        /// Icon resource ids; the multiple-objects and companion-specification entries share the
        /// same id.
        /// </summary>
        private const string s_MultipleObjectsIconId = "ICO_PE_OPC_UA_ServerInterface";
        private const string s_ReferenceNamespaceIconId = "ICO_PE_OPC_UA_ReferenceServerInterface";
        private const string s_CompanionSpecificationIconId = "ICO_PE_OPC_UA_ServerInterface";
        private const string s_WelratorInterfaceIconId = "ICO_PE_OPC_UA_ServerInterface2";
        private const string s_ClientInterfaceIconId = "ICO_PE_OPCUAClientInterface";
        /// <summary>
        /// Resource keys for count-formatted names; each is passed together with the object count
        /// to MultiLanguageString.
        /// </summary>
        private const string s_MultipleOpcUaObjects = "MasterCopy_MultipleOpcUaObjects";
        private const string s_MultipleReferenceNamespaces = "MasterCopy_MultipleReferenceNamespaces";
        private const string s_MultipleCompanionSpecifications = "MasterCopy_MultipleCompanionSpecifications";
        private const string s_MultipleWelratorInterfaces = "MasterCopy_MultipleServerInterfaces";
        private const string s_MultipleClientInterfaces = "MasterCopy_MultipleClientInterfaces";
        public OpcUaMasterCopyInitSupport()
        {
        }

        #region IDlc

        /// <summary>
        /// Stores the only state this class keeps and always reports success.
        /// GenerateMultiObjectInfo and GetAdditionalPackageContainers dereference WorkingContext
        /// without a null check, so Attach must have run before either is called.
        /// </summary>
        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;

            return true;
        }

        public void PostAttach()
        {
        }

        public void PreDetach()
        {
        }

        public void Detach()
        {
        }

        public IDlc Clone(IWorkingContext workingContext)
        {
            return null;
        }

        public Siemens.Automation.Basics.PreDetachResults CanUnload
        {
            get { return Siemens.Automation.Basics.PreDetachResults.Success; }
        }

        public string ClassName
        {
            get { return GetType().ToString(); }
        }

        public IWorkingContext WorkingContext { get; private set; }

        #endregion

        #region IMasterCopyInitSupport Members

        /// <summary>
        /// Returns true only when a name has been set on initializer. It returns false before
        /// setting anything if the object list is null or empty, if it holds no ICoreObject, or if
        /// the type list is null or empty.
        /// </summary>
        public bool ProvideInitializerData(IMasterCopyInitializer initializer, ICollection<object> objects, ICollection<string> objectTypes)
        {
            var coreObjects = objects?.OfType<ICoreObject>().ToList();
            if (coreObjects == null || coreObjects.Count == 0)
            {
                return false;
            }

            var coreObjectTypes = objectTypes?.ToList();
            if (coreObjectTypes == null || coreObjectTypes.Count == 0)
            {
                return false;
            }

            // With several types, a client configuration or reference namespace type anywhere in
            // the list rejects the whole selection. Otherwise only the number of server
            // configuration core objects decides the result, in ProcessMultipleObjectTypes.
            if (coreObjectTypes.Count > 1)
            {
                var filterClientConfigObjs = coreObjectTypes.Any(x => x == s_ClientInterfaceCoreObjectType);
                if (filterClientConfigObjs)
                {
                    return false;
                }

                var filterReferenceNamespaces = coreObjectTypes.Any(x => x == s_ReferenceNamespaceObjectType);
                if (filterReferenceNamespaces)
                {
                    return false;
                }
                return ProcessMultipleObjectTypes(initializer, coreObjects);
            }

            // With one type, the exact type name picks the case, and an unknown type leaves
            // isProcessed false. For example, the reference namespace type with two objects of
            // sub-type OpcUa.ReferenceNamespace produces the multiple-reference-namespaces name
            // formatted with 2.
            var isProcessed = false;
            switch (coreObjectTypes[0])
            {
                case s_ReferenceNamespaceObjectType:
                    isProcessed = ProcessObjectsBySubType(initializer, coreObjects, "OpcUa.ReferenceNamespace", s_ReferenceNamespaceIconId, s_MultipleReferenceNamespaces);
                    break;
                case s_ServerInterfaceObjectType:
                    isProcessed = ProcessObjectsBySubType(initializer, coreObjects, "OpcUa.ServerConfiguration", s_CompanionSpecificationIconId, s_MultipleCompanionSpecifications);
                    break;
                case s_WelratorInterfaceObjectType:
                    isProcessed = ProcessObjectsBySubType(initializer, coreObjects, "OpcUa.WelratorInterface", s_WelratorInterfaceIconId, s_MultipleWelratorInterfaces);
                    break;
                case s_ClientInterfaceCoreObjectType:
                    isProcessed = ProcessObjectsByCoreType(initializer, coreObjects, s_ClientInterfaceCoreObjectType, s_ClientInterfaceIconId, s_MultipleClientInterfaces);
                    break;
            }

            return isProcessed;
        }

        private bool ProcessMultipleObjectTypes(IMasterCopyInitializer initializer, List<ICoreObject> coreObjects)
        {
            // Counts only objects whose full type name is the server configuration core type and
            // ignores the rest. Zero or one such object returns false, so a single server
            // configuration mixed with other types gets no custom name or icon. Two or more
            // produce the generic multiple-objects name with the count, for example 3.
            var serverInterfaceCount = coreObjects.Where(x => x.GetObjectType().FullName == s_ServerInterfaceCoreObjectType).ToList().Count;
            switch (serverInterfaceCount)
            {
                case 0:
                    return false;
                case 1:
                    return false;
                default:
                    GenerateMultiObjectInfo(initializer, s_MultipleOpcUaObjects, s_MultipleObjectsIconId, serverInterfaceCount);
                    return true;
            }
        }

        /// <summary>
        /// Matches by full core type name; the null-conditional chain makes null objects and null
        /// types simply fail the match. Returns false only when nothing matches. One match gets the
        /// resource icon and the object's own name; more get the merged icon and a count-formatted
        /// name.
        /// </summary>
        private bool ProcessObjectsByCoreType(IMasterCopyInitializer initializer, List<ICoreObject> coreObjects, string typeName, string iconId, string multiName)
        {
            var objects = coreObjects.Where(x => x?.GetObjectType()?.FullName == typeName).ToList();
            var objectsCount = objects.Count;
            switch (objectsCount)
            {
                case 0:
                    return false;
                case 1:
                    initializer.SetResourceImage(s_ResAssembly, s_ResType, iconId);
                    initializer.SetName(objects[0].GetName());
                    break;
                default:
                    GenerateMultiObjectInfo(initializer, multiName, iconId, objectsCount);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Same shape as ProcessObjectsByCoreType, but it compares GetSubType() with a short
        /// sub-type string, so the matched objects' full type names play no part here.
        /// </summary>
        private bool ProcessObjectsBySubType(IMasterCopyInitializer initializer, List<ICoreObject> coreObjects, string typeName, string iconId, string multiName)
        {
            var objects = coreObjects.Where(x => x?.GetSubType() == typeName).ToList();
            var objectsCount = objects.Count;
            switch (objectsCount)
            {
                case 0:
                    return false;
                case 1:
                    initializer.SetResourceImage(s_ResAssembly, s_ResType, iconId);
                    initializer.SetName(objects[0].GetName());
                    break;
                default:
                    GenerateMultiObjectInfo(initializer, multiName, iconId, objectsCount);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds the localized name from the resource key, with count as the format argument, and
        /// overlays the type icon with the multiple-elements icon through the icon service. If that
        /// service cannot be loaded, multipleIcon is null and SetBitmapImage receives null, but the
        /// name is still set.
        /// </summary>
        private void GenerateMultiObjectInfo(IMasterCopyInitializer initializer, string name, string iconId, int count)
        {
            var multiName = new MultiLanguageString(name, typeof(BusinessLogicResources), count);
            var objectIcon = new ImageResource(typeof(BusinessLogicResources), iconId);
            var multipleElementsIcon = new ImageResource(BusinessLogicResources.LibraryMultipleElementsIcon);
            var service = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IIconService;
            var multipleIcon = service?.Merge(objectIcon, multipleElementsIcon);
            initializer.SetBitmapImage(multipleIcon?.Bitmap());
            initializer.SetName(multiName.ToString());
        }

        #endregion

        #region IRejectMasterCopyByTypeSupport Members

        /// <summary>
        /// Never rejects: every set of source types is accepted for both UI update and execution,
        /// and no rationale text is produced.
        /// </summary>
        public bool RejectUpdateUi(IEnumerable<string> sourceObjectTypes)
        {
            return false;
        }

        public bool RejectExecute(IEnumerable<string> sourceObjectTypes, out MultilingualText rejectionRationale)
        {
            rejectionRationale = null;
            return false;
        }

        #endregion

        #region IMasterCopyPostProcessSupport Members

        public void PostProcessContents(IEnumerable<object> masterCopyContents)
        {
            // NOP
        }

        #endregion

        #region IExtendedReleaseSupport Members

        /// <summary>
        /// Copies the current containers into a new list and adds one fixed package container when
        /// the package container service loads and reports that this name and version exist.
        /// Otherwise the returned list holds the same containers as the input.
        /// currentPackageContainers must not be null, because ToList is called on it directly.
        /// </summary>
        public IEnumerable<IPackageContainer> GetAdditionalPackageContainers(IMasterCopy masterCopy, IEnumerable<IPackageContainer> currentPackageContainers)
        {
            string singlePackageName = "Siemens.Welrator.Lang.S7PSW.V16.0.0.0.NonMandatory";
            var s7PlcsimOptionsPackageVersion = new PackageVersion("2.0.0.0.0");
            var packages = currentPackageContainers.ToList();
            var service = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService") as IPackageContainerService;
            if (service != null && service.PackageContainerExists(singlePackageName, s7PlcsimOptionsPackageVersion))
            {
                var container = service.GetPackageContainer(singlePackageName, s7PlcsimOptionsPackageVersion);
                packages.Add(container);
            }
            return packages;
        }

        #endregion
    }
}
