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
    public class CoreObject : ICoreObject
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
            return Attributes.TryGetValue(name, out object value) ? value : null;
        }

        public void SetAttribute(string name, object value)
        {
            if (string.Equals(name, nameof(Name), StringComparison.OrdinalIgnoreCase))
            {
                Name = value?.ToString();
                return;
            }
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

        public object Persistence => Context;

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
        public ObjectId Id { get; set; }

        public Guid Guid { get; } = Guid.NewGuid();

        public IObjectTypeInfo GetObjectType() => new ObjectTypeInfo(TypeName);

        /// <summary>Every object serves every attribute set, so <paramref name="create"/> changes nothing.</summary>
        public object GetAttributeSet(Type attributeSetType, bool create) => GetAttributeSet(attributeSetType);
    }
}
