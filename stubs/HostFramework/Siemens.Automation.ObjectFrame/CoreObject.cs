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
    public class CoreObject : ICoreObject, Siemens.Welrator.HwConfiguration.Connections.Block.Base.ICoreObjectEvents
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
            return Attributes.TryGetValue(name, out object value) ? value : null;
        }

        /// <summary>Sets an attribute and tells the subscribers of the change.</summary>
        public void SetAttribute(string name, object value)
        {
            object previous = GetAttribute(name);
            Attributes[name] = value;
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
            return new CoreObjectCollection(m_Relations.TryGetValue(relationId, out List<ICoreObject> targets) ? targets : Enumerable.Empty<ICoreObject>());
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

                private static long s_NextId;
        private readonly ObjectId m_Id = new ObjectId(System.Threading.Interlocked.Increment(ref s_NextId));
        private readonly Guid m_Guid = Guid.NewGuid();
        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

        /// <summary>The project that holds this object (set on the roots when the project file is read).</summary>
        public CoreProject Project
        {
            get { return Parent != null ? Parent.Project : m_Project; }
            set { m_Project = value; }
        }

        private CoreProject m_Project;

        public ICoreContext Context => Project?.Context;

        public ObjectId Id => m_Id;

        public Guid Guid => m_Guid;

        public bool IsDeleted { get; private set; }

        public bool IsDeleting { get; set; }

        public dynamic GetAttributeSet(Type attributeSetType, bool create) => GetAttributeSet(attributeSetType);

        /// <summary>True when the IsTRef attribute is "true".</summary>
        public bool IsTRef => string.Equals(GetAttribute("IsTRef")?.ToString(), "true", StringComparison.OrdinalIgnoreCase);

        public ICoreObject GetLinkedObject(RelationId relationId) => GetLinkedObjects(relationId).FirstOrDefault();

        /// <summary>A relation by name: the first linked object whose type name is the relation's name.</summary>
        public ICoreObject GetLinkedObject(string relationName, GetLinkedObjectsFlags flags)
        {
            return m_Relations.Values.SelectMany(t => t).FirstOrDefault(o => string.Equals(o.TypeName, relationName, StringComparison.OrdinalIgnoreCase));
        }

        public ICoreObjectCollection TryGetLinkedObjects(RelationId relationId, GetLinkedObjectsFlags flags) => GetLinkedObjects(relationId);

        public Siemens.Automation.Basics.IWorkingContext GetWorkingContext() => Project?.WorkingContext;

        public Siemens.Welrator.HwConfiguration.Basics.Basics.IObjectTypeInfo GetObjectType() => new ObjectTypeInfo(TypeName);

        /// <summary>True when the type name is the given type's full name or its last part.</summary>
        public bool IsTypeOf(string typeFullName) => ObjectTypeInfo.SameType(TypeName, typeFullName);

        public bool IsTypeOf(Type type) => ObjectTypeInfo.SameType(TypeName, type.FullName);

        /// <summary>Registers a service this object hands out through <see cref="GetService{T}"/>.</summary>
        public void AddService(Type serviceType, object service)
        {
            m_Services[serviceType] = service;
        }

        public T GetService<T>() where T : class => GetCoreService(typeof(T)) as T;

        public bool TryGetService<T>(out T service) where T : class
        {
            service = GetService<T>();
            return service != null;
        }

        public object GetCoreService(Type serviceType)
        {
            return m_Services.TryGetValue(serviceType, out object service) ? service : null;
        }

        public Siemens.Welrator.HwConfiguration.Model.IGenericAttributeSet GetGenericAttributeSet<T>(bool create)
        {
            return (Siemens.Welrator.HwConfiguration.Model.IGenericAttributeSet)GetAttributeSet(typeof(Siemens.Welrator.HwConfiguration.Model.IGenericAttributeSet));
        }

        /// <summary>Raised when the object is deleted.</summary>
        public event EventHandler<Events.CoreObjectEventArgs> ObjectDeletedEvent;

        public void Delete()
        {
            IsDeleted = true;
            Parent?.Children.Remove(this);
            ObjectDeletedEvent?.Invoke(this, new Events.CoreObjectEventArgs { CoreObject = this });
        }

        public override string ToString() => TypeName + " " + Name;
    }
}
