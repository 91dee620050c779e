/*
 * Builds the core object trees for OPC UA client and server interfaces and their node lists, and
 * enforces how many of each may exist. Every create method first checks a limit and returns null,
 * not an exception, once it is reached. It then fills one shared create-params dictionary and
 * calls the model's CreateInstance. New interfaces and lists are reported to the injected
 * notification services. Server limits come from attributes on the EVVAZA config object that the
 * facade finds from the object's target. A fixed default is used when such an attribute is zero or
 * no config object is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ExtensionUtilities.Deprecated;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    /// <summary>
    /// Both notification services are used with null-conditional calls, so they may be null. The
    /// EVVAZA facade is dereferenced without a check whenever server limits or a comment attribute
    /// are needed.
    /// </summary>
    internal class CoreObjectFactory : ICoreObjectFactory {
        readonly IOpcUaClientInterfaceNotificationService m_ClientNotificationService;
        readonly IOpcUaServerInterfaceNotificationService m_ServerNotificationService;
        readonly HwConfiguration.Basics.Basics.IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        /// <summary>
        /// Fixed cap for client interfaces, applied to the number of all children of the client
        /// folder.
        /// </summary>
        internal const int MaxNumberOfClientInterfaces = 40;
        internal const int MaxNumberOfWelratorInterfacesDefault = 10;
        internal const int MaxNumberOfCompanionInterfacesDefault = 10;
        internal const int MaxNumberOfReferenceNamespacesDefault = 20;
        /// <summary>
        /// The cap applies to the sum of read, write and method lists within one client interface.
        /// </summary>
        internal const int MaxNumberOfNodeListsPerInterface = 240;

        internal CoreObjectFactory(IOpcUaClientInterfaceNotificationService clientNotificationService, IOpcUaServerInterfaceNotificationService serverNotificationService, HwConfiguration.Basics.Basics.IEvvazaBasicsFacade evvazaBasicsFacade) {
            m_ClientNotificationService = clientNotificationService;
            m_ServerNotificationService = serverNotificationService;

            m_EvvazaBasicsFacade = evvazaBasicsFacade;
        }

        #region ICoreObject factory

        public ICoreObject CreateOpcUaClientConfigurationData(ICoreObject coreObject, string name) {
            if(coreObject == null)
                throw new ArgumentNullException("coreObject");

            // There is already the max number of client interfaces created.
            var children = coreObject.GetLinkedObjects(FolderElementData.Children);
            // Counts every child of the folder, whatever its type. A null child collection makes
            // the comparison false, so creation goes ahead.
            if(children?.Count >= MaxNumberOfClientInterfaces) {
                return null;
            }

            ICoreContext coreContext = coreObject.Context;

            // Client configuration part
            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            // Add is used only for the first key. Later name changes use the indexer, because Add
            // throws on a key that is already present.
            coreAttrCreateParams.Add("Name", name);
            var clientInterface = OpcUaClientConfigurationData.CreateInstance(coreContext, coreObject, createParams);

            // The same createParams is reused for each container, and only "Name" changes between
            // calls. The subtype set afterwards is what FindListsContainer later searches for.
            coreAttrCreateParams["Name"] = "Read Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientReadListContainer");
            coreAttrCreateParams["Name"] = "Write Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientWriteListContainer");
            coreAttrCreateParams["Name"] = "Methods Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientMethodListContainer");

            // Server connection part
            coreAttrCreateParams["Name"] = "Associated Server";
            // The associated server interface is created as a child of the new client interface,
            // not of the folder.
            ICoreObject associatedServerInterface = OpcUaInterfaceData.CreateInstance(coreContext, clientInterface, createParams);

            // Register the associated server interface with the client notification service.
            m_ClientNotificationService?.AddServerInterface(associatedServerInterface);

            // Security
            var security = clientInterface.GetAttributeSet(typeof(IOpcUaClientSecurityData)) as IOpcUaClientSecurityData;
            if(security != null) {
                // New client interfaces start with no server certificate check, no message
                // security and no security policy.
                security.CheckServerCertificate = false;
                security.SecurityMsgMode = UASecurityMsgMode.UASMM_None;
                security.SecurityPolicy = UASecurityPolicy.UASP_None;
            }

            return clientInterface;
        }

        /// <inheritdoc/>
        public ICoreObject CreateOpcUaServerConfigurationData(ICoreObject coreObject, string name, string subtype = null, string comment = null, string author = null, string version = null) {
            if(coreObject == null)
                throw new ArgumentNullException("coreObject");

            // get the max number of the folder item
            int maxServerInterface = GetMaxNumberOfServerInterfaces(coreObject, subtype);

            // get the number of the existing interfaces of this subtype
            var linkObjects = coreObject.GetLinkedObjects(FolderElementData.Children);
            // Counts only siblings with the same subtype. A null subtype counts children stored
            // as "OpcUa.ServerConfiguration", the subtype the interface itself is given.
            int? currentServerInterface = linkObjects?.ToArray()?.Count(x => x.GetSubType() == (subtype ?? "OpcUa.ServerConfiguration"));

            // if the current number reached the max number, return null
            if(currentServerInterface >= maxServerInterface) {
                // Reached when the count equals or exceeds the maximum. For example, with a
                // maximum of 10 and 10 siblings of the same subtype, null is returned. If the
                // child list is null, the count is null and the comparison is false.
                return null;
            }

            // Comment is hardcoded as working with the attribute property and creating a new instance is more complex
            var commentAttr = this.CreateCoreTextAttributeInstance(coreObject);
            // A null comment is passed on as the default text unchanged.
            commentAttr.DefaultText = comment;

            var category = commentAttr.GetCategory(coreObject);
            commentAttr.UseCategory(category);

            ICoreContext coreContext = coreObject.Context;
            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            coreAttrCreateParams.Add("Name", name);
            // The subtype written here is the same fallback used for the count above, which keeps
            // later counts consistent.
            coreAttrCreateParams.Add("Subtype", subtype ?? "OpcUa.ServerConfiguration");
            coreAttrCreateParams.Add("Comment", commentAttr ?? new CoreTextAttribute { DefaultText = string.Empty });
            coreAttrCreateParams.Add("Author", author ?? string.Empty);
            coreAttrCreateParams.Add("Version", version ?? string.Empty);

            var serverInterface = OpcUaServerConfigurationData.CreateInstance(coreContext, coreObject, createParams);

            // Only the created server configuration is reported to the server notification
            // service.
            m_ServerNotificationService?.AddServerInterface(serverInterface);

            return serverInterface;
        }

        private CoreTextAttribute CreateCoreTextAttributeInstance(ICoreObject coreObject) {
            var target = coreObject.GetTarget();
            // Direct cast of the facade result, so the target must resolve to a config object that
            // implements IConfigObject.
            var evvaZaConfigObject = (IConfigObject)m_EvvazaBasicsFacade.GetConfigObject(target);

            var textAttrProperties = evvaZaConfigObject.AttributeAccess.GetAttributeProperties("Comment");
            // The text category comes from the attribute properties of "Comment" on the EVVAZA
            // config object, so the new text attribute uses the same category.
            return CoreTextAttribute.CreateInstance(coreObject.Context, textAttrProperties.Info.TextCategory.FullName);
        }

        /// <inheritdoc/>
        public ICoreObject CreateOpcUaClientReadListData(ICoreObject coreObject, string name) {
            // A missing read container leaves listContainer and coreContext null.
            var listContainer = this.FindListsContainer(coreObject, "OpcUa.ClientReadListContainer");
            ICoreContext coreContext = listContainer?.Context;


            // If this returns true, do not add further lists!
            if(HasNodeListLimitBeenReached(coreObject))
                return null;

            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            coreAttrCreateParams.Add("Name", name);
            coreAttrCreateParams.Add("Subtype", "OpcUa.ClientReadList");
            // Create CoreObject
            var listData = OpcUaListData.CreateInstance(coreContext, listContainer, createParams);

            // Each new read, write or method list is reported to the client notification service.
            m_ClientNotificationService?.AddClientInterfaceList(listData);

            return listData;
        }

        /// <inheritdoc/>
        public ICoreObject CreateOpcUaClientWriteListData(ICoreObject coreObject, string name) {
            var listContainer = this.FindListsContainer(coreObject, "OpcUa.ClientWriteListContainer");
            ICoreContext coreContext = listContainer?.Context;

            // If this returns true, do not add further lists!
            if(HasNodeListLimitBeenReached(coreObject))
                return null;

            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            coreAttrCreateParams.Add("Name", name);
            coreAttrCreateParams.Add("Subtype", "OpcUa.ClientWriteList");
            // Create CoreObject
            var listData = OpcUaListData.CreateInstance(coreContext, listContainer, createParams);

            m_ClientNotificationService?.AddClientInterfaceList(listData);

            return listData;
        }

        /// <inheritdoc/>
        public ICoreObject CreateOpcUaClientMethodListData(ICoreObject coreObject, string name) {
            var listContainer = this.FindListsContainer(coreObject, "OpcUa.ClientMethodListContainer");
            ICoreContext coreContext = listContainer?.Context;

            // If this returns true, do not add further lists!
            if(HasNodeListLimitBeenReached(coreObject))
                return null;

            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            coreAttrCreateParams.Add("Name", name);
            coreAttrCreateParams.Add("Subtype", "OpcUa.ClientMethodList");
            // Create CoreObject
            var listData = OpcUaListData.CreateInstance(coreContext, listContainer, createParams);

            m_ClientNotificationService?.AddClientInterfaceList(listData);

            return listData;
        }

        /// <inheritdoc/>
        public void DestroyOpcUaClientListData(ICoreObject coreObject) {
            if(coreObject == null)
                return;

            // The id is read before the delete, so the notification service can still be told
            // which list was removed.
            string id = coreObject.Id.ToString();
            // Deletion goes through the parent's context. With no parent or context, nothing is
            // deleted, but the removal is still reported below.
            coreObject?.GetParent()?.Context?.DeleteObjects(new ICoreObject[] { coreObject });

            m_ClientNotificationService?.RemoveClientInterfaceList(id);
        }

        #endregion

        #region Determination of the core attribute value

        /// <inheritdoc/>
        public int GetMaxNumberOfServerInterfaces(ICoreObject coreObjectWithControllerTarget, string subtype) {
            // The limit is looked up from the EVVAZA config object of this object's target.
            var target = coreObjectWithControllerTarget.GetTarget();
            var evvaZaConfigObject = m_EvvazaBasicsFacade.GetConfigObject(target);

            int defaultResult = MaxNumberOfWelratorInterfacesDefault;

            switch(subtype) {
                case "OpcUa.ServerConfiguration": // CompanionInterface
                    // An attribute value of 0, or a missing config object, selects the fixed
                    // default. For example, a value of 0 gives 10 companion interfaces, and 25
                    // gives 25.
                    int maxCompanion = evvaZaConfigObject == null ? 0 : ((IConfigObject)evvaZaConfigObject).AttributeAccess.GetAnyAttribute<int>("MaxCompanionSpecFilesDetermination", new AttributeAccessCode(), 0);
                    defaultResult = maxCompanion == 0 ? MaxNumberOfCompanionInterfacesDefault : maxCompanion;
                    break;
                case "OpcUa.WelratorInterface": // WelratorInterface
                    int maxWelrator = evvaZaConfigObject == null ? 0 : ((IConfigObject)evvaZaConfigObject).AttributeAccess.GetAnyAttribute<int>("MaxServerInterfacesDetermination", new AttributeAccessCode(), 0);
                    defaultResult = maxWelrator == 0 ? MaxNumberOfWelratorInterfacesDefault : maxWelrator;
                    break;
                case "OpcUa.ReferenceNamespace": // ReferenceNamespace
                    // Same scheme for reference namespaces: a value of 0 gives 20, and any other
                    // value is used as it is.
                    int maxReference = evvaZaConfigObject == null ? 0 : ((IConfigObject)evvaZaConfigObject).AttributeAccess.GetAnyAttribute<int>("MaxReferenceNamespaceFilesDetermination", new AttributeAccessCode(), 0);
                    defaultResult = maxReference == 0 ? MaxNumberOfReferenceNamespacesDefault : maxReference;
                    break;
                // Any other subtype, including null, keeps the default of 10 set above.
                default: // WelratorInterface
                        break;
            }
            return defaultResult;
        }

        /// <inheritdoc/>
        public int GetMaxNumberOfClientInterfaces() {
            return MaxNumberOfClientInterfaces;
        }
        #endregion

        #region Placeholder
        /// <summary>
        /// Always returns null, and nothing is created.
        /// </summary>
        public ICoreObject CreateOpcUaWelratorListNode(ICoreObject coreObject, string name) {
            return null;
        }

        public ICoreObject CreateOpcUaWelratorElementListNode(ICoreObject coreObject, string name) {
            return null;
        }

        #endregion

        /// <summary>
        /// The returned dictionary is registered under ICoreAttributes in the initializer of the
        /// createParams handed out. Callers fill it with attribute values such as "Name" and
        /// "Subtype" before each CreateInstance.
        /// </summary>
        private Dictionary<string, object> CreateCoreAttributeCreateParams(out ICreateParams createParams) {
            createParams = new CreateParams();
            var specificInit = new Dictionary<Type, Dictionary<string, object>>();
            var coreAttrCreateParams = new Dictionary<string, object>();
            specificInit.Add(typeof(ICoreAttributes), coreAttrCreateParams);
            createParams.Initializer = specificInit;

            return coreAttrCreateParams;
        }

        /// <summary>
        /// Returns the first linked container whose subtype matches exactly, or null when there are
        /// no containers or none matches.
        /// </summary>
        private ICoreObject FindListsContainer(ICoreObject clientInterfaceCoreObj, string subType) {
            var listContainers = clientInterfaceCoreObj.GetLinkedObjects(OpcUaClientConfigurationData.OpcUaNodeListContainers);
            if(listContainers != null) {
                foreach(ICoreObject listContainer in listContainers) {
                    if(listContainer.GetSubType() == subType) {
                        return listContainer;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Deletes the list containers of a client interface and creates new empty ones.
        /// </summary>
        /// <param name="clientFolder"></param>
        ///<param name="clientInterface"></param>
        public void ResetListsContainers(ICoreObject clientFolder, ICoreObject clientInterface) {

            // Existing containers are deleted first, so the interface does not end up with two
            // containers of the same subtype. FindListsContainer returns only the first match.
            FindListsContainer(clientInterface, "OpcUa.ClientReadListContainer")?.Delete();
            FindListsContainer(clientInterface, "OpcUa.ClientWriteListContainer")?.Delete();
            FindListsContainer(clientInterface, "OpcUa.ClientMethodListContainer")?.Delete();

            // New containers are created in the folder's context but are attached to the client
            // interface.
            ICoreContext coreContext = clientFolder.Context;
            ICreateParams createParams;
            var coreAttrCreateParams = CreateCoreAttributeCreateParams(out createParams);
            //default Read List
            coreAttrCreateParams["Name"] = "Read Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientReadListContainer");
            coreAttrCreateParams["Name"] = "Write Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientWriteListContainer");
            coreAttrCreateParams["Name"] = "Methods Lists";
            OpcUaListContainerData.CreateInstance(coreContext, clientInterface, createParams).SetSubType("OpcUa.ClientMethodListContainer");
        }

        private bool HasNodeListLimitBeenReached(ICoreObject clientInterface) {
            var readLists = FindListsContainer(clientInterface, "OpcUa.ClientReadListContainer");
            var writeLists = FindListsContainer(clientInterface, "OpcUa.ClientWriteListContainer");
            var methodLists = FindListsContainer(clientInterface, "OpcUa.ClientMethodListContainer");

            var readListsObjects = readLists?.GetLinkedObjects(FolderElementData.Children);
            var writeListsObjects = writeLists?.GetLinkedObjects(FolderElementData.Children);
            var methodListsObjects = methodLists?.GetLinkedObjects(FolderElementData.Children);

            int? readReadCount = readListsObjects?.Count;
            int? writeCount = writeListsObjects?.Count;
            // Nullable addition: if any container is missing, the total becomes null and the
            // comparison below is false, so the limit counts as not reached.
            int? countRW = readReadCount + writeCount;

            int? methodCount = methodListsObjects?.Count;
            int? totalLists = countRW + methodCount;

            // For example, 100 read + 100 write + 40 method lists gives 240, which reaches the
            // limit of 240.
            return totalLists >= MaxNumberOfNodeListsPerInterface;
        }
    }
}
