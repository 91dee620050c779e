// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// An object of the in-memory project: a type name, a name, attributes, relations to other objects,
    /// children and a parent. An attribute set asked for by interface is served by <see cref="AttributeSetProxy"/>,
    /// which reads and writes the attributes by property name.
    /// </summary>
    public class CoreObject : ICoreObject, IServiceProvider, Siemens.Automation.Basics.Browsing.IBrowsable, ICoreAttributes, Siemens.Automation.FrameApplication.ViewManager.IWorkingContextProvider, Siemens.Automation.DomainServices.Interfaces.Xml.Ddt.IBusinessLogicConnector, Siemens.Welrator.HwConfiguration.Connections.Block.Base.ICoreObjectEvents, IGenericAttributeSet
    {

        private readonly Dictionary<RelationId, List<ICoreObject>> m_Relations = new Dictionary<RelationId, List<ICoreObject>>();

        public CoreObject(string typeName, string name)
        {
            TypeName = typeName;
            Name = name;
        }

        public string TypeName { get; }

        public string Name { get; set; }

        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public CoreObject Parent { get; private set; }

        public List<CoreObject> Children { get; } = new List<CoreObject>();

        public CoreObject AddChild(CoreObject child)
        {
            child.Parent = this;
            Children.Add(child);
            return child;
        }

        public void Link(RelationId relationId, ICoreObject target)
        {
            if (!m_Relations.TryGetValue(relationId, out List<ICoreObject> targets))
            {
                m_Relations[relationId] = targets = new List<ICoreObject>();
            }
            targets.Add(target);
        }

        public object GetAttribute(string name)
        {
            if (string.Equals(name, nameof(Name), StringComparison.OrdinalIgnoreCase))
            {
                return Name;
            }
            if (Attributes.TryGetValue(name, out object value))
            {
                return value;
            }
            return string.Equals(name, "ModifiedTime", StringComparison.OrdinalIgnoreCase) ? (object)m_ModifiedTime : null;
        }

        public void SetAttribute(string name, object value)
        {
            if (string.Equals(name, nameof(Name), StringComparison.OrdinalIgnoreCase))
            {
                Name = value?.ToString();
                return;
            }
            object previous = GetAttribute(name);
            Attributes[name] = value;
            m_ModifiedTime = DateTime.UtcNow;
            Siemens.Automation.CommonServices.UndoManager.Record(() => SetAttribute(name, previous), () => SetAttribute(name, value));
            Project?.Notifications.Notify(Notification.NotificationType.Write, Notification.ModelChangeTypes.Attribute, this, name);
        }

        public object GetAttributeSet(Type attributeSetType)
        {
            if (attributeSetType.IsInstanceOfType(this))
            {
                return this;
            }
            return attributeSetType.IsInterface ? new AttributeSetProxy(attributeSetType, this).GetTransparentProxy() : null;
        }

        public ICoreObject GetParent() => Parent;

        public ICoreObjectCollection GetLinkedObjects(RelationId relationId)
        {
            if (!m_Relations.TryGetValue(relationId, out List<ICoreObject> targets) && s_RelationKinds.TryGetValue(relationId.ToString(), out Tuple<RelationKind, string> kind))
            {
                return new CoreObjectCollection(ByKind(kind));
            }
            return new CoreObjectCollection(targets ?? Enumerable.Empty<ICoreObject>());
        }

        /// <summary>This object and all objects below it.</summary>
        public IEnumerable<CoreObject> Descendants()
        {
            yield return this;
            foreach (CoreObject descendant in Children.SelectMany(c => c.Descendants()))
            {
                yield return descendant;
            }
        }

        public ICorePersistence Persistence => Context as ICorePersistence;

        public bool IsDeleted { get; set; }

        public bool IsDeleting { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsTRef { get; set; }

        public bool IsValid => !IsDeleted;

        public override string ToString() => TypeName + " " + Name;

        private ICoreContext m_Context;

        /// <summary>The context of the project; objects below a root take the root's.</summary>
        public ICoreContext Context
        {
            get { return m_Context ?? Parent?.Context; }
            set { m_Context = value; }
        }

        /// <summary>Given by the project file or by <see cref="CoreProject.AssignIds"/>.</summary>
        /// <summary>The object's id; an object added to the project gets the next free one when it is first asked for.</summary>
        public ObjectId Id
        {
            get
            {
                if (m_ObjectId == null && !s_AssigningIds && Project != null)
                {
                    s_AssigningIds = true;
                    try
                    {
                        Project.AssignIds();
                    }
                    finally
                    {
                        s_AssigningIds = false;
                    }
                }
                return m_ObjectId;
            }
            set { m_ObjectId = value; }
        }

        private ObjectId m_ObjectId;

        [ThreadStatic]
        private static bool s_AssigningIds;

        public Guid Guid { get; set; } = Guid.NewGuid();

        public IObjectTypeInfo GetObjectType() => new ObjectTypeInfo(TypeName);

        /// <summary>Every object serves every attribute set, so <paramref name="create"/> changes nothing.</summary>
        public dynamic GetAttributeSet(Type attributeSetType, bool create) => GetAttributeSet(attributeSetType);

        private Siemens.Automation.DomainModel.OfflineOnlineStatus m_OfflineOnlineStatus;

        /// <summary>A service given to the object, the object itself, else a service of its business logic (made by the persistence).</summary>
        public object GetService(Type serviceType)
        {
            if (m_Services.TryGetValue(serviceType, out object service))
            {
                return service;
            }
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            if (serviceType == typeof(Siemens.Automation.DomainModel.IOfflineOnlineStatus))
            {
                return m_OfflineOnlineStatus ?? (m_OfflineOnlineStatus = new Siemens.Automation.DomainModel.OfflineOnlineStatus(this));
            }
            if (serviceType == typeof(Siemens.Welrator.Lang.Model.ProgUnit.IUnitContainer) && IsTypeOf(Siemens.Automation.DomainModel.ControllerTargetData.FullName))
            {
                return new Siemens.Welrator.Lang.Model.ProgUnit.UnitContainer(this);
            }
            var businessLogic = (Context as CorePersistence)?.GetBusinessLogic(this) as IServiceProvider;
            if (serviceType == typeof(Siemens.Automation.Basics.DataBinding.IPropertyContainer))
            {
                return m_Properties ?? (m_Properties = new CoreObjectPropertyContainer(this, businessLogic?.GetService(serviceType) as Siemens.Automation.Basics.DataBinding.IPropertyContainer));
            }
            return Siemens.Automation.DomainServices.StructureProvider.CoreStructureItem.ServiceOf(this, serviceType) ?? businessLogic?.GetService(serviceType);
        }

        /// <summary>The browsable type: the type name, with the subtype after ".DB.TO." for a technology object.</summary>
        public Siemens.Automation.Basics.Browsing.IBrowsableTypeInfo GetBrowsableType() => new BrowsableTypeInfo(this);

        private class BrowsableTypeInfo : Siemens.Automation.Basics.Browsing.IBrowsableTypeInfo
        {
            private readonly CoreObject m_Owner;

            public BrowsableTypeInfo(CoreObject owner)
            {
                m_Owner = owner;
            }

            public string TypeName
            {
                get
                {
                    string subtype = m_Owner.GetAttribute("Subtype") as string;
                    return subtype != null && subtype.StartsWith("DB.TO.", StringComparison.Ordinal)
                        ? m_Owner.TypeName + "." + subtype
                        : m_Owner.TypeName;
                }
            }

            public Siemens.Automation.Basics.Browsing.IBrowsableTypeInfo[] GetBaseTypes() => new Siemens.Automation.Basics.Browsing.IBrowsableTypeInfo[0];

            public string GetNameOfNameAttribute() => "Name";

            public Siemens.Automation.Basics.MultiLanguageString GetLocalizedTypeName(bool plural) => new Siemens.Automation.Basics.MultiLanguageString(TypeName);

            public Siemens.Automation.Basics.MultiLanguageString GetLocalizedAttributeName(string attributeName) => new Siemens.Automation.Basics.MultiLanguageString(attributeName);

            public Siemens.Automation.Basics.ImageResource GetIcon() => null;
        }

        public bool SupportsMultiRelationQuery { get; set; }

        public bool IsLink { get; set; }

        private CoreObjectPropertyContainer m_Properties;

        /// <summary>The services the host attached to this object, by service type.</summary>
        public Dictionary<Type, object> CoreServices { get; } = new Dictionary<Type, object>();

        public object GetCoreService(Type serviceType)
        {
            return CoreServices.TryGetValue(serviceType, out object service) ? service : null;
        }

        /// <summary>The attribute Subtype: empty where the object has none.</summary>
        public string Subtype
        {
            get { return GetAttribute("Subtype") as string ?? string.Empty; }
            set { SetAttribute("Subtype", value); }
        }

        /// <summary>The controller the object belongs to: the nearest object of type Plc above it (or itself).</summary>
        public ICoreObject Target => CoreObjectNavigation.GetTarget(this);

        public dynamic IsConstant { get; set; } = false;

        public dynamic IsInternal { get; set; }

        /// <summary>The attribute Author; empty when the object has none.</summary>
        public dynamic Author { get { return GetAttribute("Author") ?? string.Empty; } set { SetAttribute("Author", value); } }

        /// <summary>The attribute Comment as a text attribute (a plain text given in the project file becomes its default text).</summary>
        public dynamic Comment
        {
            get
            {
                object comment = GetAttribute("Comment");
                return comment as CoreTextAttribute ?? new CoreTextAttribute { DefaultText = comment as string ?? string.Empty };
            }
            set { SetAttribute("Comment", value); }
        }

        public dynamic IsUndeletable { get; set; }

        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

        /// <summary>Gives the object a service (as the host does, for example its package-container support).</summary>
        public void AddService(Type serviceType, object service)
        {
            m_Services[serviceType] = service;
        }

        private readonly Dictionary<int, object> m_BusinessLogic = new Dictionary<int, object>();

        /// <summary>The business logic object connected under the service id (cookie), or null.</summary>
        dynamic Siemens.Automation.DomainServices.Interfaces.Xml.Ddt.IBusinessLogicConnector.GetBusinessLogic(params object[] args)
        {
            return args.Length > 0 && args[0] is int id && m_BusinessLogic.TryGetValue(id, out object logic) ? logic : null;
        }

        /// <summary>Connects a business logic object under a service id (cookie).</summary>
        dynamic Siemens.Automation.DomainServices.Interfaces.Xml.Ddt.IBusinessLogicConnector.SetBusinessLogic(params object[] args)
        {
            if (args.Length > 1 && args[0] is int id)
            {
                m_BusinessLogic[id] = args[1];
            }
            return null;
        }

        /// <summary>The working context the object is used in: the host's.</summary>
        public Siemens.Automation.Basics.IWorkingContext WorkingContext => GetWorkingContext() ?? Siemens.Automation.Basics.WorkingContext.Current;

        /// <summary>The stand-in's browsing returns no related objects; relations are read through GetLinkedObjects.</summary>
        public Siemens.Automation.Basics.Browsing.IBrowsableCollection GetRelatedObjects(string[] relationNames, Siemens.Automation.Basics.Browsing.IBrowsingFilter filter,
            Siemens.Automation.Basics.Browsing.IBrowsingSorter sorter, string[] preLoadAttributes, Siemens.Automation.Basics.Browsing.BrowsableCollectionBehavior collectionBehavior) => null;

        public T GetAttributeSet<T>() where T : class => GetAttributeSet(typeof(T)) as T;

        public T GetAttributeSet<T>(bool create) where T : class => GetAttributeSet(typeof(T)) as T;

        /// <summary>A service of the object: the object itself, else an attribute set of the interface.</summary>
        public bool TryGetService<T>(out T service) where T : class
        {
            service = GetService<T>() ?? (typeof(T).IsInterface ? GetAttributeSet(typeof(T)) as T : null);
            return service != null;
        }

        private static readonly Dictionary<string, Tuple<RelationKind, string>> s_RelationKinds = new Dictionary<string, Tuple<RelationKind, string>>();

        /// <summary>Makes a relation lead to the children (of a type) or the parent of an object where no link of it is set.</summary>
        public static void RegisterRelation(RelationId relationId, RelationKind kind, string targetTypeName = null)
        {
            s_RelationKinds[relationId.ToString()] = Tuple.Create(kind, targetTypeName);
        }

        public static void RegisterRelation(string relationName, RelationKind kind, string targetTypeName = null)
        {
            s_RelationKinds[relationName] = Tuple.Create(kind, targetTypeName);
        }

        private IEnumerable<ICoreObject> ByKind(Tuple<RelationKind, string> kind)
        {
            if (kind.Item1 == RelationKind.Parent)
            {
                return Parent != null ? new ICoreObject[] { Parent } : new ICoreObject[0];
            }
            return Children.Where(c => !c.IsDeleted && (kind.Item2 == null || c.IsTypeOf(kind.Item2)));
        }

        private static int s_NextId;

        private readonly Dictionary<string, List<ICoreObject>> m_NamedRelations = new Dictionary<string, List<ICoreObject>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Links the target under a relation given by name.</summary>
        public void Link(string relationName, ICoreObject target)
        {
            if (!m_NamedRelations.TryGetValue(relationName, out List<ICoreObject> targets))
            {
                m_NamedRelations[relationName] = targets = new List<ICoreObject>();
            }
            targets.Add(target);
        }

        /// <summary>The objects linked under a relation given by name (the last part of a dotted name also matches).</summary>
        public ICoreObjectCollection GetLinkedObjects(string relationName)
        {
            string shortName = relationName?.Substring(relationName.LastIndexOf('.') + 1);
            List<ICoreObject> targets;
            if (relationName == null || !(m_NamedRelations.TryGetValue(relationName, out targets) || m_NamedRelations.TryGetValue(shortName, out targets)))
            {
                return new CoreObjectCollection(relationName != null && s_RelationKinds.TryGetValue(relationName, out Tuple<RelationKind, string> kind) ? ByKind(kind) : Enumerable.Empty<ICoreObject>());
            }
            return new CoreObjectCollection(targets);
        }

        public string GetName() => Name;

        public void SetName(string name) => Name = name;

        /// <summary>
        /// The target (device) the object belongs to: the nearest of the object and its ancestors that is a
        /// controller ("Plc"); an object in no controller is its own target.
        /// </summary>
        public ICoreObject GetTarget()
        {
            for (CoreObject current = this; current != null; current = current.Parent)
            {
                if (current.IsTypeOf("Plc"))
                {
                    return current;
                }
            }
            return this;
        }

        /// <summary>Whether the type name is the given full name or its last part.</summary>
        public bool IsTypeOf(string typeName)
        {
            if (TypeName == null || typeName == null)
            {
                return false;
            }
            return TypeName == typeName || TypeName == typeName.Substring(typeName.LastIndexOf('.') + 1) || DerivesFrom(TypeName, typeName);
        }

        /// <summary>Whether the stand-in's class of the object's type derives from the class of the other type name (e.g. S7ControllerTargetData is a Plc).</summary>
        private static bool DerivesFrom(string typeName, string baseTypeName)
        {
            Type type = ObjectTypeInfo.FindHostType(typeName);
            Type baseType = type == null ? null : ObjectTypeInfo.FindHostType(baseTypeName);
            return baseType != null && baseType != type && baseType.IsAssignableFrom(type);
        }

        public bool IsTypeOf(Type type) => type != null && (IsTypeOf(type.FullName) || new ObjectTypeInfo(TypeName).IsDerivedFrom(type));

        public ICoreObject GetLinkedObject(string relationName, object flags = null) => GetLinkedObjects(relationName).FirstOrDefault();

        public ICoreObject GetLinkedObject(RelationId relationId, object flags = null) => GetLinkedObjects(relationId).FirstOrDefault();

        /// <summary>The linked objects of the relation whose type is one of the given types (all when none is given).</summary>
        public ICoreObjectCollection GetLinkedObjects(RelationId relationId, object typeFilter, object flags)
        {
            var types = (typeFilter as System.Collections.IEnumerable)?.Cast<object>().Select(t => t?.ToString()).ToList();
            return new CoreObjectCollection(GetLinkedObjects(relationId).Where(o => types == null || types.Count == 0 || types.Any(o.IsTypeOf)));
        }

        /// <summary>The interface of a block: an attribute set over the block's attributes.</summary>
        public Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface GetBlockInterface() => GetAttributeSet<Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface>();

        public Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView CreateMemberDataView() => GetAddedService(typeof(Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView)) as Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView ?? new Siemens.Welrator.PlcLanguages.Public.BlockInterface.BlockMemberView(this);

        /// <summary>Takes the object out of its parent and marks it deleted; it keeps the context it lay in.</summary>
        public void Delete()
        {
            m_Context = Context;
            Parent?.Children.Remove(this);
            Parent = null;
            IsDeleted = true;
        }

        private readonly ObjectId m_Id = new ObjectId(System.Threading.Interlocked.Increment(ref s_NextId));

        private readonly Guid m_Guid = Guid.NewGuid();

        /// <summary>The project that holds this object (set on the roots when the project file is read).</summary>
        public CoreProject Project
        {
            get { return Parent != null ? Parent.Project : m_Project; }
            set { m_Project = value; }
        }

        private CoreProject m_Project;

        public ICoreObject GetLinkedObject(RelationId relationId) => GetLinkedObjects(relationId).FirstOrDefault();

        /// <summary>A relation by name: the first linked object whose type name is the relation's name, else the first object of the named relation.</summary>
        public ICoreObject GetLinkedObject(string relationName, GetLinkedObjectsFlags flags)
        {
            return m_Relations.Values.SelectMany(t => t).FirstOrDefault(o => string.Equals(o.TypeName, relationName, StringComparison.OrdinalIgnoreCase))
                ?? GetLinkedObjects(relationName).FirstOrDefault();
        }

        public ICoreObjectCollection TryGetLinkedObjects(RelationId relationId, GetLinkedObjectsFlags flags) => GetLinkedObjects(relationId);

        public Siemens.Automation.Basics.IWorkingContext GetWorkingContext() => Project?.WorkingContext ?? (Context as Siemens.Automation.Basics.IDlc)?.WorkingContext;

        public T GetService<T>() where T : class => (GetCoreService(typeof(T)) ?? GetService(typeof(T))) as T;

        public IGenericAttributeSet GetGenericAttributeSet<T>(bool create)
        {
            return (IGenericAttributeSet)GetAttributeSet(typeof(IGenericAttributeSet));
        }

        /// <summary>Raised when the object is deleted.</summary>
        public event EventHandler<Events.CoreObjectEventArgs> ObjectDeletedEvent;

        /// <summary>The service the object was given for the type (see AddService); null when it was given none.</summary>
        public object GetAddedService(Type serviceType) => m_Services.TryGetValue(serviceType, out object service) ? service : null;

        /// <summary>When the object was made or an attribute of it was last set (its attribute ModifiedTime).</summary>
        private DateTime m_ModifiedTime = DateTime.UtcNow;

        dynamic IGenericAttributeSet.SetAttribute(params object[] args)
        {
            SetAttribute(Convert.ToString(args[0]), args[1]);
            return null;
        }

        dynamic IGenericAttributeSet.GetAttribute(params object[] args) => GetAttribute(Convert.ToString(args[0]));

        dynamic IGenericAttributeSet.GetAttribute(object p0) => GetAttribute(Convert.ToString(p0));

        void IGenericAttributeSet.SetAttribute(object p0, object p1) => SetAttribute(Convert.ToString(p0), p1);

        /// <summary>Removes the links of the relation (all, or the one to the given target).</summary>
        public void Unlink(RelationId relationId, ICoreObject target = null)
        {
            if (m_Relations.TryGetValue(relationId, out List<ICoreObject> targets))
            {
                targets.RemoveAll(t => target == null || t == target);
            }
        }

        /// <summary>Raised when an attribute of the object changes.</summary>
        public event EventHandler<Events.ObjectChangedEventArgs> ObjectChangedEvent;
    }
}
