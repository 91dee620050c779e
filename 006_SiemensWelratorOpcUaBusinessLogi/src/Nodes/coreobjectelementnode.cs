/*
 * Builds the OPC UA element node for one PLC core object and exposes its type, access level, names
 * and children to the rest of the node tree. The node keeps only the object's id and resolves the
 * live core object again through the navigation service on each access, so every query reflects
 * the current project state and may find nothing. Children come from the object's linked objects,
 * de-duplicated by name, or otherwise from its tag children. For list views the children are
 * grouped into per-folder list handlers. KeyFinder maps each child's type string to one of the
 * FolderTypes keys for that grouping. The constructors also register the object and its root with
 * a datablock notification service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.XRef.ServiceContract;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// UaData node for kind core object
    /// </summary>
    internal class CoreObjectElementNode : CommonElementNode
    {
        /// <summary>
        /// String keys naming the child groups; KeyFinder returns them and the list-handler
        /// dictionaries are keyed by them, so a returned key only takes effect when it appears in
        /// the relevant key array.
        /// </summary>
        public static class FolderTypes
        {
            public static string Tag => "Tag";
            public static string TagTable => "TagTable";
            public static string UserConstants => "UserConstants";
            public static string SystemConstants => "SystemConstants";
            public static string ProgramUnit => "ProgramUnit";
            public static string ProgramsBlocksFolder => "ProgramBlocksFolder";
            public static string TagFolder => "ControllerTagsFolder";
        }

        /// <summary>
        /// Maps a child's type string (a subtype or a full CLR type name) to the folder key of the
        /// group that should hold it; an empty string means no group.
        /// </summary>
        public static class KeyFinder
        {
            private const string c_None = "None";
            /// <summary>
            /// Group membership when the node sits under a program unit folder. Only the
            /// ProgramUnit key is ever given a handler there, so a match on TagTable is found but
            /// its object is dropped by the caller.
            /// </summary>
            private static readonly Dictionary<string, List<string>> ValidKeysForUnits = new Dictionary<string, List<string>>{
                { FolderTypes.ProgramUnit, new List<string>{ CoreObjectTypes.ProgramBlocksFolder, CoreObjectTypes.ControllerTagsFolder} },
                { FolderTypes.TagTable   , new List<string>{ CoreObjectTypes.TagTableDataImplementation, CoreObjectTypes.TagTableFingerprintContainerImplementation ,CoreObjectTypes.TagDataImplementation} } };

            /// <summary>
            /// Group membership for the controller tag view: tag tables and tags go under TagTable,
            /// and the constant tag implementation goes under UserConstants.
            /// </summary>
            private static readonly Dictionary<string, List<string>> ValidKeys = new Dictionary<string, List<string>>{
                { FolderTypes.TagTable       , new List<string>{ CoreObjectTypes.TagTableDataImplementation, CoreObjectTypes.TagDataImplementation} },
                { FolderTypes.UserConstants  , new List<string>{ CoreObjectTypes.WelratorConstantTagDataImplementation } }
            };

            /// <summary>
            /// Example: a ProgramBlocksFolder type yields "ProgramUnit", a TagDataImplementation
            /// type yields "TagTable", and an unlisted type yields an empty string.
            /// </summary>
            public static string FindListHandlerKeyForUnits(string type, [NotNull] ICoreObject coreObject)
            {
                // Tag constants are classified by the object itself, before the type is looked at.
                if (coreObject.IsTagConstant())
                {
                    return FolderTypes.SystemConstants;
                }

                // The result is the first dictionary entry whose type list contains the type. When
                // nothing matches, FirstOrDefault gives a default pair whose Key is null.
                var match = ValidKeysForUnits.SelectMany(validKey => ValidKeysForUnits.Where(key => key.Value.Contains(type))).FirstOrDefault();

                // The null key of an unmatched lookup is turned into an empty string, so callers
                // can pass the result straight to ContainsKey.
                return  match.Key ?? string.Empty;
            }

            /// <summary>
            /// Same lookup as for units, but against ValidKeys. The caller passes the object's full
            /// CLR type name.
            /// </summary>
            public static string FindListHandlerKey(string type, [NotNull] ICoreObject coreObject)
            {
                if (coreObject.IsTagConstant())
                {
                    return FolderTypes.SystemConstants;
                }

                var match = ValidKeys.SelectMany(validKey => ValidKeys.Where(key => key.Value.Contains(type))).FirstOrDefault();

                return match.Key ?? string.Empty;
            }

            /// <summary>
            /// Type-only variant with no constant check, so tag constants fall through to the
            /// ValidKeys lookup.
            /// </summary>
            public static string FindListHandlerKey(string type)
            {
                var match = ValidKeys.SelectMany(validKey => ValidKeys.Where(key => key.Value.Contains(type))).FirstOrDefault();

                return match.Key ?? string.Empty;
            }

            /// <summary>
            /// Constant tags are split by name. A name equal to "None" in any letter case goes to
            /// UserConstants, and every other name goes to SystemConstants. Other types use the
            /// ValidKeys lookup.
            /// </summary>
            public static string FindListHandlerKey(string type, string name)
            {
                if(type.Equals(CoreObjectTypes.WelratorConstantTagDataImplementation))
                {
                    if(name.Equals(c_None, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return FolderTypes.UserConstants;
                    }
                    else return FolderTypes.SystemConstants;
                }

                var match = ValidKeys.SelectMany(validKey => ValidKeys.Where(key => key.Value.Contains(type))).FirstOrDefault();

                return match.Key ?? string.Empty;
            }
        }

        /// <summary>
        /// takes the given parameters
        /// </summary>
        public CoreObjectElementNode([NotNull] ICoreObject node, [NotNull] object parentNode, 
            [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, 
            [NotNull] IServiceFactory serviceFactory)
            : base(rootNode)
        {
            // Only the id is stored; the Node property looks the object up again on every use.
            m_ObjectId = node.Id;

            // The comment is taken in the locale chosen for this configuration and is left unset
            // when the object has no comment attribute.
            var coreTextAttribute = node.GetAttributeSet<ICoreAttributes>()?.Comment;
            if (coreTextAttribute != null)
            {
                var currentLocale = GetCurrentLocale(configurationObjectId, serviceFactory);

                m_Comment = coreTextAttribute[currentLocale];
            }

            m_ServiceFactory = serviceFactory;
            m_ItemParser = serviceFactory.GetService<IStructureItemParserService>();
            m_TagService = serviceFactory.GetService<ITagService>();

            m_ConfigurationObjectId = configurationObjectId;
            m_ParentNode = parentNode;
            m_LocalData = null;

            m_ObjectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();

            // This must run last because it reads Node, which needs the navigation service, and it
            // uses the service factory and configuration id set above.
            RegisterCoreObject();
        }

        /// <summary>
        /// see ctor above
        /// </summary>
        public CoreObjectElementNode([NotNull] ICoreObject node,
            [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, 
            [NotNull] IServiceFactory serviceFactory, [NotNull] MultiLanguageString localData)
            : base(rootNode)
        {
            // This variant takes explicit display data, which LocalData returns in place of the
            // computed name, and it leaves the parent node unset.
            m_ObjectId = node.Id;
            var coreTextAttribute = node.GetAttributeSet<ICoreAttributes>()?.Comment;
            if (coreTextAttribute != null)
            {
                var currentLocale = GetCurrentLocale(configurationObjectId, serviceFactory);

                m_Comment = coreTextAttribute[currentLocale];
            }
            m_ServiceFactory = serviceFactory;
            m_ItemParser = serviceFactory.GetService<IStructureItemParserService>();
            m_TagService = serviceFactory.GetService<ITagService>();

            m_ConfigurationObjectId = configurationObjectId;
            m_LocalData = localData;

            m_ObjectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();

            RegisterCoreObject();
        }

        /// <summary>
        /// used to access the data from the plugins by 'typeOf'
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        protected override object GetService(Type serviceType)
        {
            // Each supported service type is answered from the live core object or the stored
            // factory; any other type yields null.
            if (serviceType == typeof(IBrowsable))
            {
                return Node?.GetService<IBrowsable>();
            }

            if (serviceType == typeof(ICoreObject))
            {
                return Node;
            }

            if (serviceType == typeof(IStructureItem))
            {
                return Node?.GetService<IStructureItem>();
            }

            if (serviceType == typeof(IServiceFactory))
            {
                return m_ServiceFactory;
            }

            // A cross-reference query is built from this object's browsable and resolved at once.
            // Each step returns null if the browsable, the XRef service or the request is missing.
            if (serviceType == typeof(Siemens.Welrator.PlcLanguages.PLCrossRef.IXRefInformation))
            {
                var browsable = GetService(typeof(IBrowsable)) as IBrowsable;

                if (browsable == null)
                {
                    return null;
                }

                var request = m_ServiceFactory.GetService<IXRefService>()
                    ?.CreateRequest(new[] { browsable }, true);

                if (request == null)
                    return null;

                return request.ResolveSearchObjects();
            }

            return null;
        }

        /// <summary>
        /// returns whether the signal is udt or not
        /// for core object always false
        /// </summary>
        /// <returns></returns>
        protected override bool IsUdt()
        {
            return false;
        }

        protected override bool IsUaMethodInParameter()
        {
            return false;
        }

        protected override bool IsUaMethodOutParameter()
        {
            return false;
        }

        /// <summary>
        /// The pattern below copies Node into a local because each Node access performs a new
        /// lookup; the null check and the call then see the same object.
        /// </summary>
        protected override bool IsSoftwareUnit()
        {
            var node = Node;
            return node != null && node.IsSoftwareUnit();
        }

        protected override bool IsSoftwareUnitsFolder()
        {
            var node = Node;
            return node != null && node.IsSoftwareUnitFolder();
        }

        protected override bool IsProgramBlockFolder()
        {
            var node = Node;
            return node != null && node.IsProgramBlockFolder();
        }

        protected override bool IsTagFolder()
        {
            var node = Node;
            return node != null && node.IsTagFolder();
        }

        /// <summary>
        /// Datablocks are checked before tags, so an object that is both gets the datablock rule.
        /// Anything else is not exposed as readable or writable.
        /// </summary>
        protected override UaVariable.AccessLevelT NodeAccessLevel()
        {
            if (Node == null)
                return UaVariable.AccessLevelT.None;

            if (IsDatablock())
                return AccessLevelForDatablock();

            if (IsTag())
                return AccessLevelForTag();

            return UaVariable.AccessLevelT.None;
        }

        /// <summary>
        /// Returns the explicit display data when given, otherwise the computed name, as a plain
        /// string.
        /// </summary>
        protected override string GetVirtualLocalData()
        {
            return LocalData()?.ToString();
        }

        protected override object GetNode()
        {
            return Node;
        }
  
        /// <summary>
        /// not used for core object
        /// </summary>
        /// <param name="item"></param>
        protected override void UpdateNode(object item)
        {
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override uint[] LidPath()
        {
            return null;
        }

        protected override string CoreObjectId()
        {
            return Node?.Id.ToString();
        }

        protected override string SimaticDataType()
        {
            return string.Empty;
        }

        protected override bool IsValid()
        {
            return true;
        }

        protected override bool IsUnion()
        {
            return false;
        }

        protected override uint[] ArrayDimensions()
        {
            return null;
        }

        protected override bool IsVirtualMethodFolder()
        {
            return false;
        }

        /// <summary>
        /// currently not used for plc
        /// </summary>
        /// <returns></returns>
        protected override bool IsInOutArgument()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsMethodSection()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsInputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsOutputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsArgument()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsInputArgument()
        {
            return false;
        }

        /// <summary>
        /// not used for core object
        /// </summary>
        /// <returns></returns>
        protected override bool IsOutputArgument()
        {
            return false;
        }

        /// <summary>
        /// Instance datablocks are presented as methods.
        /// </summary>
        protected override bool IsMethod()
        {
            var node = Node;
            return node != null && node.IsInstanceDb();
        }

        protected override string TrimmedNodeName()
        {
            return Node?.GetName();
        }

        protected override bool IsDatablock()
        {
            var node = Node;
            return node != null && node.IsDatablock();
        }

        protected override bool IsTechnologyObject()
        {
            var node = Node;
            return node != null && node.IsTechnologyObject();
        }

        protected override IDataNode ParentDataNode()
        {
            return null;
        }

        /// <summary>
        /// Counts both user tag constants and system constants.
        /// </summary>
        protected override bool IsTagConstant()
        {
            var node = Node;
            if (node == null)
                return false;

            return node.IsTagConstant()
                || node.IsSystemConstant();
        }

        /// <summary>
        /// Accepts both ordinary and default tag tables, unlike IsObject, which accepts only
        /// ordinary tag tables.
        /// </summary>
        protected override bool IsTagTable()
        {
            var node = Node;
            if (node == null)
                return false;

            return node.IsTagTable()
                || node.IsDefaultTagTable();
        }

        protected override bool IsTag()
        {
            if (Node == null)
                return false;

            return Node.IsTag();
        }

        /// <summary>
        /// The icon comes from the browsable type info of the live object; null when the object or
        /// its type info is unavailable.
        /// </summary>
        protected override ImageResource GetIcon()
        {
            var browsable = GetService(typeof(IBrowsable)) as IBrowsable;
            var info = browsable?.GetBrowsableType();
            if (info == null)
                return null;

            return info.GetIcon(browsable);
        }

        /// <summary>
        /// returns the BrowsableTypeInfo
        /// </summary>
        /// <returns></returns>
        protected override IBrowsableTypeInfo BrowsableType()
        {
            return new BrowsableTypeInfo<CoreObjectElementNode>(
                    "CoreObjectElementNode", null);
        }

        protected override string QuotedNamePath()
        {
            return string.Empty;
        }

        protected override bool IsVariable()
        {
            return false;
        }

        protected override bool IsArray()
        {
            return false;
        }

        protected override bool IsStruct()
        {
            // A tag is reported as a struct only when it has tag children in this configuration.
            return IsTag() && Node.HasTagChildren(m_ConfigurationObjectId);
        }

        protected override bool IsObject()
        {
            if (Node == null)
                return false;

            return Node.IsTagTable();
        }

        protected override string Value()
        {
            return Node?.Value(m_ConfigurationObjectId);
        }

        /// <summary>
        /// The program block folders, their subfolders and the tag folder are always HMI
        /// accessible; other objects report their own flag.
        /// </summary>
        protected override bool IsHmiAccessible()
        {
            if (Node == null)
                return false;

            if (Node.IsProgramBlockFolder())
                return true;

            if (Node.IsProgramBlockSubFolder())
                return true;

            if (Node.IsTagFolder())
                return true;

            return Node.IsHmiAccessible();
        }

        protected override string GetRootFoldersName()
        {
            return m_RootNode?.GetName();
        }

        protected override object GetRootFolder()
        {
            return m_RootNode;
        }

        protected override object GetParent()
        {
            return Node?.GetParent();
        }

        protected override string GetFullName()
        {
            return FullName();
        }
        /// <summary>
        /// Explicit display data from the second constructor takes precedence over the name
        /// computed from the object.
        /// </summary>
        protected override MultiLanguageString LocalData()
        {
            return m_LocalData ?? GetName();
        }

        /// <summary>
        /// Tag and program block folders get localized resource texts instead of their object
        /// names. A missing object yields an empty name through the string conversion.
        /// </summary>
        private MultiLanguageString GetName()
        {
            var node = Node;

            if (node == null)
            {
                return string.Empty;
            }
            if (node.IsTagFolder())
            {
                return new MultiLanguageString(s_PlcTagFolder, typeof(Resources.BusinessLogic));
            }
            if (node.IsProgramBlockFolder())
            {
                return new MultiLanguageString(s_ProgramBlockFolder, typeof(Resources.BusinessLogic));
            }
            return node.GetName();
        }

       
        protected override string FolderType()
        {
            return Node?.GetSubType();
        }

        /// <summary>
        /// The data type comes from the tag reference found by name through the structure item
        /// parser, and is empty when the parser or the reference is missing.
        /// </summary>
        protected override string DataBlockDataType()
        {
            var node = Node;
            if (node == null)
            {
                return string.Empty;
            }

            IBLTag blTag;
            if (m_ItemParser != null && m_ItemParser.TryFindTagReferenceByName(m_ConfigurationObjectId, node, out blTag))
            {
                return blTag?.DataType?.Name;
               
            }

            return string.Empty;

        }

        #region Interface list handler

        /// <summary>
        /// The grouping depends on the root folder name. Under the controller tags folder, children
        /// are grouped as core objects. Under a program unit folder, they are grouped as core
        /// objects only when the nearest qualifying ancestor is a controller tags folder; otherwise
        /// they are grouped as units.
        /// </summary>
        protected override IInterfaceListHandler CreateInterfaceListHandler()
        {
            var identifier = GetRootFoldersName();

            if(CoreObjectTypes.ControllerTagsFolder.Equals(identifier))
            {
                return CreateInterfaceListHandlerForCoreObjects();
            }
            else if(CoreObjectTypes.ProgramUnitFolder.Equals(identifier))
            {
                if(IsTagFolderASubFolder())
                {
                    return CreateInterfaceListHandlerForCoreObjects();
                }
                else
                {
                    return CreateInterfaceListHandlerForUnits();
                }
            }

            // For any other root, a flat handler over structure items is returned, but only if it
            // has at least one element.
            var handler = CreateInterfaceListHandlerForStructuredElements();
            if (handler != null && handler.HasElements())
                return handler;

            return null;
        }

        /// <summary>
        /// Keeps only linked objects that pass IsValidType. A child that offers a structure item is
        /// wrapped through that item, and otherwise through the core object itself.
        /// </summary>
        protected override IInterfaceListHandler CreateInterfaceListHandler([NotNull] string[] validTypes)
        {
            var linkedObjects = GetLinkedObjects();
            if (linkedObjects == null)
                return null;

            var handler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (var coreObject in linkedObjects)
            {
                if (IsValidType(validTypes, coreObject))
                {
                    IStructureItem item = GetStructureElement(coreObject);
                    handler.AddNode(item != null ? CreateNode(item) : CreateNode(coreObject));
                }
            }

            return handler;
        }
        #endregion

        #region Node children  

        /// <summary>
        /// Linked objects take precedence; tag children are used only when there are no linked
        /// objects.
        /// </summary>
        protected override IEnumerable<IElementNode> GetChildren()
        {
            if (Node == null)
                return null;

            // try to find children in linked objects...
            var nodesFromLinkedObjects = CreateElementNodesFromLinkedObjects();
            if (nodesFromLinkedObjects != null && nodesFromLinkedObjects.Count > 0)
                return nodesFromLinkedObjects;

            // try to find children as structure item children
            return CreateElementNodesFromTagsChildren();
        }

        /// <summary>
        /// Either linked objects or tag children count as children.
        /// </summary>
        protected override bool HasChildren()
        {
            if (Node == null)
                return false;

            var linkedObjects = GetLinkedObjects();
            if (linkedObjects == null)
                return false;

            return linkedObjects.Any() || Node.HasTagChildren(m_ConfigurationObjectId);
        }
        #endregion

        protected override Type GetElementType()
        {
            return Node?.GetType();
        }

        /// <summary>
        /// Flattens the structure items from GetStructuredElements into a single handler with no
        /// grouping.
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandlerForStructuredElements()
        {
            var structuredElements = GetStructuredElements();
            if (structuredElements == null)
                return null;

            var handler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (var structuredElement in structuredElements)
            {
                handler.AddNode(CreateNode(structuredElement));
            }

            return handler;
        }

        /// <summary>
        /// Prefers the object's subtype. Example: an object with an empty subtype is classified by
        /// its full CLR type name instead, so the KeyFinder tables must list that name.
        /// </summary>
        private string EvaluateSubType(ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return string.Empty;
            }
            var subType = coreObject.GetSubType();
            if (string.IsNullOrEmpty(subType))
            {
                subType = coreObject.GetType().FullName;
            }
            return subType;
        }

        /// <summary>
        /// A single outer handler holds a dictionary of per-key handlers, one per entry in
        /// ListHandlerKeysForUnits. Each linked object goes to the handler for the key KeyFinder
        /// returns, and objects whose key has no handler are left out.
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandlerForUnits()
        {
            var simaticElementsListHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            var elementsListHandlers = ListHandlerKeysForUnits.
                ToDictionary(key => key ,
                key =>(IInterfaceListHandler)new WelratorElementsListHandler(m_ConfigurationObjectId));

            var linkedObjects = GetLinkedObjects();

            if (linkedObjects == null)
            {
                return null;
            }

            foreach (var coreObject in linkedObjects)
            {
                string type = EvaluateSubType(coreObject);
                if (!string.IsNullOrEmpty(type))
                {
                    var key = CoreObjectElementNode.KeyFinder.FindListHandlerKeyForUnits(type, coreObject);

                    if (elementsListHandlers.ContainsKey(key))
                        elementsListHandlers[key].AddNode(CreateNode(coreObject));
                }
            }

            simaticElementsListHandler.AddNode(elementsListHandlers);
            return simaticElementsListHandler;
        }

        /// <summary>
        /// A tag is expanded through its tag children; any other object is expanded through its
        /// linked objects, grouped by folder key.
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandlerForCoreObjects()
        {
            if (Node == null)
                return null;

            return Node.IsTag()
                ? TryCreateHandlerFromTagChildren()
                : TryCreateHandlerFromLinkedObjects();
        }

        /// <summary>
        /// Returns null when the tag-children lookup yields null, so callers can tell that case
        /// apart from an empty handler.
        /// </summary>
        private IInterfaceListHandler TryCreateHandlerFromTagChildren()
        {
            var simaticElementsListHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            var childrenItems = GetTagsChildren();
            if (childrenItems == null)
                return null;

            foreach (var structureItem in childrenItems)
            {
                simaticElementsListHandler.AddNode(CreateNode(structureItem));
            }

            return simaticElementsListHandler;
        }

        /// <summary>
        /// Groups linked objects under the TagTable, UserConstants and SystemConstants handlers.
        /// The lookup uses the full CLR type name, not the subtype as the units path does.
        /// </summary>
        private IInterfaceListHandler TryCreateHandlerFromLinkedObjects()
        {
            var simaticElementsListHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            var elementsListHandlers = ListHandlerKeys.
                ToDictionary(key => key, key =>(IInterfaceListHandler)new WelratorElementsListHandler(m_ConfigurationObjectId));

            var linkedObjects = GetLinkedObjects();
            if (linkedObjects == null)
                return null;

            foreach (var coreObject in linkedObjects)
            {
                // Objects matched against FoldersToIgnore, here the tag table fingerprint
                // container, are skipped before classification.
                if (IsValidCoreObjectType(FoldersToIgnore, coreObject))
                {
                    continue;
                }

                var type = coreObject.GetType().FullName;
                if (type != null)
                {
                    var key = CoreObjectElementNode.KeyFinder.FindListHandlerKey(type, coreObject);

                    if (elementsListHandlers.ContainsKey(key))
                        elementsListHandlers[key].AddNode(CreateNode(coreObject));

                }
            }

            simaticElementsListHandler.AddNode(elementsListHandlers);    
            return simaticElementsListHandler;
        }
        
        /// <summary>
        /// Each child element node gets this node as parent and shares its root, configuration and
        /// services; the result is wrapped for the UA data layer.
        /// </summary>
        private UaDataWelratorElementNode CreateNode(object item)
        {
            return new UaDataWelratorElementNode(m_ConfigurationObjectId, ElementNodeFactory.Create(item, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory), false);
        }

        /// <summary>
        /// Fallback source of children: the structure item's own children, copied into a list. Null
        /// when the object has no structure item or the item has no children.
        /// </summary>
        private List<IStructureItem> TryGetChildrenFromStructureItem()
        {
            var currentStructureItem = Node?.GetService<IStructureItem>();
            if (currentStructureItem == null)
            {
                return null;
            }

            if (currentStructureItem.Children == null)
            {
                return null;
            }

            return currentStructureItem.Children.ToList();
        }

        /// <summary>
        /// Creates one element node per tag child, with this node as parent. Null when there are no
        /// tag children to read.
        /// </summary>
        private List<IElementNode> CreateElementNodesFromTagsChildren()
        {
            var children = GetTagsChildren();

            if (children == null)
            {
                return null;
            }

            var childrenElementNode =
                from node in children
                select ElementNodeFactory.Create(node, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory);

            return childrenElementNode.ToList();
        }

        private IReadOnlyList<IStructureItem> GetTagsChildren()
        {
            return Node?.GetTagsChildren(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Mirrors CreateElementNodesFromTagsChildren but builds the nodes from linked core
        /// objects.
        /// </summary>
        private List<IElementNode> CreateElementNodesFromLinkedObjects()
        {
            var children = GetLinkedObjects();

            if (children == null)
            {
                return null;
            }

            var childrenElementNode =
                from node in children
                select ElementNodeFactory.Create(node, this,m_RootNode, m_ConfigurationObjectId, m_ServiceFactory);

            return childrenElementNode.ToList();
        }

        /// <summary>
        /// Collects linked children that are core objects, drops those with empty names and keeps
        /// the first object seen for each name. The result is ordered by name using the SortedList
        /// default string comparer. Example: children named B, A, A give A (the first one) then B.
        /// A missing node yields an empty collection, not null.
        /// </summary>
        private IEnumerable<ICoreObject> GetLinkedObjects()
        {
             var children = Node?.GetLinkedObjects(FolderData.Children)?.OfType<ICoreObject>().ToList();   

            var uniqueData = new SortedList<string, ICoreObject>();
            if (children != null)
            {
                foreach (ICoreObject node in children.Where(item => !string.IsNullOrEmpty(item.GetName())))
                {
                    if (!uniqueData.ContainsKey(node.GetName()))
                    {
                        uniqueData.Add(node.GetName(), node);
                    }
                }
            }
            return uniqueData.Values;
        }

        /// <summary>
        /// Looks for the nearest ancestor that is a program unit folder or a tag folder, and
        /// returns its subtype.
        /// </summary>
        private string GetImmediateRootName()
        {
            var node = Node;
            if (node == null)
                return string.Empty;

            var immediateRootCoreObject = SimaticElementsNodeService.FindCoreObjectsRoot(node, s_ControllerTagsFolder, IsValid);
            return immediateRootCoreObject?.GetSubType();
        }

        private static bool IsValid(ICoreObject coreObject)
        {
            if(coreObject.IsProgramUnitFolder())
            {
                return true;
            }else if(coreObject.IsTagFolder())
            {
                return true;
            } 
           
          return false;
        }

        /// <summary>
        /// Uses the structure items of the linked objects; only when none of them has one does it
        /// fall back to the object's own structure item children.
        /// </summary>
        private IEnumerable<IStructureItem> GetStructuredElements()
        {
            var enumerate = GetLinkedObjects();

            var result = enumerate?.Select(lo => lo.GetService<IStructureItem>()).Where(item => item != null).ToList();

            if (result != null && result.Count == 0)
                result = TryGetChildrenFromStructureItem();

            return result;
        }

        private string FullName()
        {
            return Node?.GetType().FullName;
        }

        private static IStructureItem GetStructureElement(ICoreObject coreObject)
        {
            return coreObject.GetService<IStructureItem>();
        }

        /// <summary>
        /// register the plc tags on "core object change" service
        /// this allows to refresh the values in hmi panel etc
        /// as soon a plc variable change
        /// (e.g. tags gets linked to an object)
        /// </summary>
        private void RegisterCoreObject()
        {
            var node = Node;
            if (node == null)
            {
                return;
            }

            var notificationService = m_ServiceFactory.GetService<IDatablockNotificationService>();
            if(notificationService == null)
            {
                return;
            }

            notificationService.ConfigurationObjectId = m_ConfigurationObjectId;
            notificationService.AddObject(node);
            notificationService.AddObject(m_RootNode);
        }

        /// <summary>
        /// Not cached; every read performs a lookup by the stored id and can return null if the
        /// object is no longer found.
        /// </summary>
        private ICoreObject Node => GetCoreObjectNode();

        private ICoreObject GetCoreObjectNode()
        {
            return m_ObjectFrameNavigationService?.LookupCoreObject(m_ObjectId.ToString()) ;
        }
    
        /// <summary>
        /// True only when the nearest qualifying ancestor's subtype equals the controller tags
        /// folder name.
        /// </summary>
        private bool IsTagFolderASubFolder()
        {
            var rootName = GetImmediateRootName();

            return !string.IsNullOrEmpty(rootName) && rootName.Equals(s_ControllerTagsFolder);
        }

        /// <summary>
        /// A write-protected datablock is read-only; any other datablock is read and write.
        /// </summary>
        private UaVariable.AccessLevelT AccessLevelForDatablock()
        {
            var node = Node;
            if (node == null)
                return UaVariable.AccessLevelT.None;

            if (node.IsDbWriteProtected())
            {
                return UaVariable.AccessLevelT.CurrentRead;
            }
            else if (!node.IsDbWriteProtected())
            {
                return UaVariable.AccessLevelT.CurrentRead | UaVariable.AccessLevelT.CurrentWrite;
            }

            return UaVariable.AccessLevelT.None;
        }

        /// <summary>
        /// Uses the tag's HMI read-only flag from the configuration's tag reference. A tag with no
        /// reference gets no access.
        /// </summary>
        private UaVariable.AccessLevelT AccessLevelForTag()
        {
            var tag = Node?.TagReference(m_ConfigurationObjectId);
            if (tag == null)
                return UaVariable.AccessLevelT.None;

            if (tag.HmiReadOnly)
            {
                return UaVariable.AccessLevelT.CurrentRead;
            }
            else if (!tag.HmiReadOnly)
            {
                return UaVariable.AccessLevelT.CurrentRead | UaVariable.AccessLevelT.CurrentWrite;
            }

            return UaVariable.AccessLevelT.None;
        }

        private readonly object m_ParentNode;
        private readonly string m_ConfigurationObjectId;
        private readonly IServiceFactory m_ServiceFactory;
        private readonly MultiLanguageString m_LocalData;
        private readonly ITagService m_TagService;
        private readonly IStructureItemParserService m_ItemParser;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private readonly ObjectId m_ObjectId;
        /// <summary>
        /// Type names of linked objects that are never grouped or shown in the controller tag view.
        /// </summary>
        private string[] FoldersToIgnore { get; } = new string[] { CoreObjectTypes.TagTableFingerprintContainerImplementation };
        /// <summary>
        /// The handler keys created for the controller tag view; a KeyFinder result outside this
        /// list is dropped.
        /// </summary>
        private string[] ListHandlerKeys { get; } = new string[] { FolderTypes.TagTable, FolderTypes.UserConstants, FolderTypes.SystemConstants };
        private string[] ListHandlerKeysForUnits { get; } = new string[] { FolderTypes.ProgramUnit };
        private string[] ListHandlerKeysForTags { get; } = new string[] { FolderTypes.Tag };
        private const string s_ControllerTagsFolder = "ControllerTagsFolder";
        private const string s_PlcTagFolder = "PlcTagFolder";
        private const string s_ProgramBlockFolder = "ProgramBlockFolder";
    }
}
