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

        public bool IsTRef => false;

        public bool IsReadOnly { get; set; }

        public object Persistence => Context;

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
                targets = new List<ICoreObject>();
            }
            return new CoreObjectCollection(targets);
        }

        /// <summary>Takes the object out of its parent and marks it deleted.</summary>
        public void Delete()
        {
            Parent?.Children.Remove(this);
            Parent = null;
            IsDeleted = true;
        }
    }
}
