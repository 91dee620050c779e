// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// An object of the in-memory project: a type name, a name, attributes, relations to other objects,
    /// children and a parent. An attribute set asked for by interface is served by <see cref="AttributeSetProxy"/>,
    /// which reads and writes the attributes by property name.
    /// </summary>
    public class CoreObject : ICoreObject, Siemens.Automation.Basics.IWorkingContextProvider, Siemens.Automation.Basics.Browsing.IBrowsable, Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities.IBusinessLogicConnector, Siemens.Automation.FrameApplication.ICoreObjectEvents
    {
        private readonly Dictionary<int, object> m_BusinessLogic = new Dictionary<int, object>();

        /// <summary>The business logic object connected under the service id (cookie), or null.</summary>
        dynamic Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities.IBusinessLogicConnector.GetBusinessLogic(params object[] args)
        {
            return args.Length > 0 && args[0] is int id && m_BusinessLogic.TryGetValue(id, out object logic) ? logic : null;
        }

        /// <summary>Connects a business logic object under a service id (cookie).</summary>
        dynamic Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities.IBusinessLogicConnector.SetBusinessLogic(params object[] args)
        {
            if (args.Length > 1 && args[0] is int id)
            {
                m_BusinessLogic[id] = args[1];
            }
            return null;
        }

        /// <summary>The working context the object is used in: the host's.</summary>
        public Siemens.Automation.Basics.IWorkingContext WorkingContext => Siemens.Automation.Basics.WorkingContext.Current;

        #region IBrowsable (in the host every core object is browsable)

        public bool IsLink => false;

        public bool SupportsMultiRelationQuery => false;

        /// <summary>The stand-in keeps no browsing type information.</summary>
        public Siemens.Automation.Basics.Browsing.IBrowsableTypeInfo GetBrowsableType() => null;

        /// <summary>The stand-in's browsing returns no related objects; relations are read through GetLinkedObjects.</summary>
        public Siemens.Automation.Basics.Browsing.IBrowsableCollection GetRelatedObjects(string[] relationNames, Siemens.Automation.Basics.Browsing.IBrowsingFilter filter,
            Siemens.Automation.Basics.Browsing.IBrowsingSorter sorter, string[] preLoadAttributes, Siemens.Automation.Basics.Browsing.BrowsableCollectionBehavior collectionBehavior) => null;

        #endregion

        private readonly Dictionary<RelationId, List<ICoreObject>> m_Relations = new Dictionary<RelationId, List<ICoreObject>>();

        public CoreObject(string typeName, string name)
        {
            TypeName = typeName;
            Name = name;
        }

        public string TypeName { get; }

        /// <summary>Raised when the object is deleted from the project.</summary>
        public event EventHandler<Siemens.Automation.ObjectFrame.Events.CoreObjectEventArgs> ObjectDeletedEvent;

        /// <summary>Raised when an attribute of the object changes.</summary>
        public event EventHandler<Siemens.Automation.ObjectFrame.Events.ObjectChangedEventArgs> ObjectChangedEvent;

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
            return Attributes.TryGetValue(name, out object value) ? value : null;
        }

        public void SetAttribute(string name, object value)
        {
            Attributes[name] = value;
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

        public object GetAttributeSet(Type attributeSetType, bool create) => GetAttributeSet(attributeSetType);

        public T GetAttributeSet<T>() where T : class => GetAttributeSet(typeof(T)) as T;

        public T GetAttributeSet<T>(bool create) where T : class => GetAttributeSet(typeof(T)) as T;

        /// <summary>A service of the object: the object itself, else an attribute set of the interface.</summary>
        public bool TryGetService<T>(out T service) where T : class
        {
            service = this as T ?? (typeof(T).IsInterface ? GetAttributeSet(typeof(T)) as T : null);
            return service != null;
        }

        public ICoreObjectCollection GetLinkedObjects(RelationId relationId)
        {
            if (!m_Relations.TryGetValue(relationId, out List<ICoreObject> targets) && s_RelationKinds.TryGetValue(relationId.ToString(), out Tuple<RelationKind, string> kind))
            {
                return new CoreObjectCollection(ByKind(kind));
            }
            return new CoreObjectCollection(targets ?? Enumerable.Empty<ICoreObject>());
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

        /// <summary>This object and all objects below it.</summary>
        public IEnumerable<CoreObject> Descendants()
        {
            yield return this;
            foreach (CoreObject descendant in Children.SelectMany(c => c.Descendants()))
            {
                yield return descendant;
            }
        }

        public override string ToString() => TypeName + " " + Name;

        private static int s_NextId;

        private readonly Dictionary<string, List<ICoreObject>> m_NamedRelations = new Dictionary<string, List<ICoreObject>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The id of the object, unique in the process.</summary>
        public ObjectId Id { get; } = new ObjectId(System.Threading.Interlocked.Increment(ref s_NextId).ToString());

        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>The context of the project the object belongs to (set by <see cref="CoreProject"/>), else the parent's.</summary>
        public ICoreContext Context
        {
            get { return m_Context ?? Parent?.Context; }
            set { m_Context = value; }
        }

        private ICoreContext m_Context;

        public bool IsDeleted { get; set; }

        public bool IsDeleting => false;

        /// <summary>The object itself, or the attribute set of an interface.</summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                return null;
            }
            return serviceType.IsInstanceOfType(this) ? this : serviceType.IsInterface ? GetAttributeSet(serviceType) : null;
        }

        public bool IsTRef => false;

        public bool IsReadOnly { get; set; }

        public CorePersistence Persistence => Context?.Persistence as CorePersistence;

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
            return TypeName == typeName || TypeName == typeName.Substring(typeName.LastIndexOf('.') + 1);
        }

        public bool IsTypeOf(Type type) => type != null && IsTypeOf(type.FullName);

        public CoreObjectType GetObjectType() => new CoreObjectType(TypeName);

        public ICoreObject GetLinkedObject(string relationName, object flags = null) => GetLinkedObjects(relationName).FirstOrDefault();

        public ICoreObject GetLinkedObject(RelationId relationId, object flags = null) => GetLinkedObjects(relationId).FirstOrDefault();

        /// <summary>The linked objects of the relation whose type is one of the given types (all when none is given).</summary>
        public ICoreObjectCollection GetLinkedObjects(RelationId relationId, object typeFilter, object flags)
        {
            var types = (typeFilter as System.Collections.IEnumerable)?.Cast<object>().Select(t => t?.ToString()).ToList();
            return new CoreObjectCollection(GetLinkedObjects(relationId).Where(o => types == null || types.Count == 0 || types.Any(o.IsTypeOf)));
        }

        public object GetCoreService(Type serviceType) => GetService(serviceType);

        /// <summary>The interface of a block: an attribute set over the block's attributes.</summary>
        public Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface GetBlockInterface() => GetAttributeSet<Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface>();

        public Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView CreateMemberDataView() => GetAttributeSet<Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView>();

        /// <summary>Takes the object out of its parent and marks it deleted.</summary>
        public void Delete()
        {
            Parent?.Children.Remove(this);
            Parent = null;
            IsDeleted = true;
        }
    }
}
