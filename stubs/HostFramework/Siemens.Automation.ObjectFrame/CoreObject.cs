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
    public class CoreObject : ICoreObject, IServiceProvider, Siemens.Automation.Basics.Browsing.IBrowsable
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

        private object m_Context;

        private CoreObjectPropertyContainer m_Properties;

        private Siemens.Automation.DomainModel.OfflineOnlineStatus m_OfflineOnlineStatus;

        /// <summary>The persistence the object lives in (a DLC of the host's working context); set on the
        /// root objects, inherited by their children.</summary>
        public object Context
        {
            get { return m_Context ?? Parent?.Context; }
            set { m_Context = value; }
        }

        public IServiceProvider Persistence => Context as IServiceProvider;

        public string Id => CoreProject.PathOf(this);

        public bool IsDeleted { get; set; }

        public bool IsDeleting { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsTRef { get; set; }

        public bool IsValid => !IsDeleted;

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
            var businessLogic = (Context as CorePersistence)?.GetBusinessLogic(this) as IServiceProvider;
            if (serviceType == typeof(Siemens.Automation.Basics.DataBinding.IPropertyContainer))
            {
                return m_Properties ?? (m_Properties = new CoreObjectPropertyContainer(this, businessLogic?.GetService(serviceType) as Siemens.Automation.Basics.DataBinding.IPropertyContainer));
            }
            return businessLogic?.GetService(serviceType);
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

        public override string ToString() => TypeName + " " + Name;

        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

        /// <summary>Gives the object a service (as the host does, for example its package-container support).</summary>
        public void AddService(Type serviceType, object service)
        {
            m_Services[serviceType] = service;
        }
    }
}
