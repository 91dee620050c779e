/*
 * Keeps a tree of named property adapters in which each node is also a read-only adapter whose
 * value is the node itself, so child nodes nest under their parent. An adapter can be added
 * directly, or registered lazily as a creator callback that runs on the first lookup of its name.
 * A name of the form "source?type" is derived on demand by passing the source adapter to a factory
 * registered for that type. Names that contain a backslash are resolved as paths, either from the
 * root or from this node. Enumeration and Dispose cover only adapters that have already been
 * created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    [System.Diagnostics.DebuggerDisplay("{FullName} : {m_Properties.Count} / {m_Properties.Count + m_LazyProperties.Count}")]
    internal partial class PropertyContainerTreeNode : IPropertyContainer, IPropertyAdapter, IServiceProvider, IDisposable, IEnumerable<IPropertyAdapter>
    {
        /// <summary>
        /// Returned as PropertyName and put in place of "{Name}" in path lookups.
        /// </summary>
        private readonly string m_Name;
        /// <summary>
        /// Target of ".." in paths and the link GetRootPropertyContainer follows upward; it is null
        /// at the root.
        /// </summary>
        private readonly IPropertyContainer m_Parent;
        /// <summary>
        /// Passed unchanged to every lazy creator callback and may be null.
        /// </summary>
        private readonly ICoreObject m_CoreObject;
        private readonly Dictionary<string, IPropertyAdapter> m_Properties = new Dictionary<string, IPropertyAdapter>();
        /// <summary>
        /// Pending creators keyed by name; an entry moves into m_Properties the first time its name
        /// is looked up.
        /// </summary>
        private readonly Dictionary<string, Func<string, IPropertyContainer, ICoreObject, IPropertyAdapter>> m_LazyProperties;
        /// <summary>
        /// Created by the first AddPropertyFactory call and keyed by type name without a leading
        /// '?'.
        /// </summary>
        private Dictionary<string, Func<IPropertyAdapter, IPropertyAdapter>> m_PropertyFactories;

        public PropertyContainerTreeNode(string name, IPropertyContainer parent, ICoreObject coreObject = null)
        {
            m_Name = name;
            m_Parent = parent;
            m_CoreObject = coreObject;
            m_LazyProperties = new Dictionary<string, Func<string, IPropertyContainer, ICoreObject, IPropertyAdapter>>();
        }

        /// <summary>
        /// Looks up a path first, then created adapters, then lazy creators, and then the
        /// "source?type" factory. A null or empty name, or a name none of these steps resolves,
        /// gives null.
        /// </summary>
        public IPropertyAdapter this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return null;
                }

                IPropertyAdapter propertyAdapter;

                if (IsPath(name))
                {
                    // The name is rewritten before the later '?' check uses it, so with m_Name
                    // "Axis1" the path "..\{Name}Speed" becomes "..\Axis1Speed".
                    name = name.Replace("{Name}", m_Name);
                    propertyAdapter = GetPropertyAdapterByPath(name);
                }
                else if (!m_Properties.TryGetValue(name, out propertyAdapter) && m_LazyProperties.ContainsKey(name))
                {
                    // The creator runs only once per name because its result is cached and the
                    // entry is then removed. If the creator throws, the entry stays lazy and
                    // nothing is cached.
                    propertyAdapter = m_LazyProperties[name](name, this, m_CoreObject);
                    m_Properties.Add(name, propertyAdapter);
                    m_LazyProperties.Remove(name);
                }

                if ((propertyAdapter == null) && name.Contains('?'))
                {
                    // Splits at the first '?', so for "Speed?Scaled" the type key is "Scaled" and
                    // the source name is "Speed".
                    var newPropertyType = name.Substring(name.IndexOf('?') + 1);

                    if ((m_PropertyFactories != null) && m_PropertyFactories.ContainsKey(newPropertyType))
                    {
                        var realpropertyNameSubString = name.Substring(0, name.IndexOf('?'));

                        // Properties includes lazy names; the source is resolved through this
                        // indexer, so a source that is still lazy is created first.
                        if (Properties.Contains(realpropertyNameSubString))
                        {
                            var newPropertyAdapter = m_PropertyFactories[newPropertyType](this[realpropertyNameSubString]);
                            // The derived adapter is stored under its own PropertyName, so later
                            // lookups under that key find it without calling the factory again.
                            Add(newPropertyAdapter);
                            propertyAdapter = newPropertyAdapter;
                        }
                    }
                }

                return propertyAdapter;
            }
        }

        /// <summary>
        /// Builds a new list on each call, with created names first and pending lazy names after
        /// them.
        /// </summary>
        public IList<string> Properties
        {
            get { return m_Properties.Keys.Concat(m_LazyProperties.Keys).ToList(); }
        }

        public event EventHandler ObjectChanged;

        public object GetService(Type serviceType)
        {
            return null;
        }

        /// <summary>
        /// Any write to this node fails, because its value is the container itself.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            throw new InvalidOperationException(string.Format("Property {0} is read-only", PropertyName));
        }

        public object PropertyValue
        {
            get { return this; }
            set { SetValueWithoutCommand(value); }
        }
    }

    partial class PropertyContainerTreeNode
    {
        /// <summary>
        /// Fixed metadata for the node as an adapter: no converter or editor, read-only, hidden and
        /// disabled. PropertyType tells callers that the value is a container.
        /// </summary>
        public System.ComponentModel.TypeConverter TypeConverter
        {
            get { return null; }
        }

        public object TypeEditor
        {
            get { return null; }
        }

        public bool ReadOnly
        {
            get { return true; }
        }

        public bool Browsable
        {
            get { return false; }
        }

        public bool Enable
        {
            get { return false; }
        }

        public string PropertyName
        {
            get { return m_Name; }
        }

        public object PropertyOwner
        {
            get { return m_Parent; }
        }

        public Type PropertyType
        {
            get { return typeof(IPropertyContainer); }
        }
    }

    partial class PropertyContainerTreeNode
    {
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        /// <summary>
        /// Lazy properties that have never been looked up are not enumerated.
        /// </summary>
        public IEnumerator<IPropertyAdapter> GetEnumerator()
        {
            return m_Properties.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Disposes the created adapters that implement IDisposable and then empties the
        /// collection. Lazy creators and factories are kept.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            foreach (var disposable in m_Properties.Values.OfType<IDisposable>())
            {
                disposable.Dispose();
            }

            m_Properties.Clear();
        }
    }

    partial class PropertyContainerTreeNode
    {
        /// <summary>
        /// Keyed by PropertyName; Dictionary.Add throws on a duplicate name. Lazy names are not
        /// checked.
        /// </summary>
        public void Add(IPropertyAdapter propertyAdapter)
        {
            m_Properties.Add(propertyAdapter.PropertyName, propertyAdapter);
        }

        public void AddRange(IEnumerable<IPropertyAdapter> propertyAdapters)
        {
            foreach (IPropertyAdapter propertyAdapter in propertyAdapters)
            {
                Add(propertyAdapter);
            }
        }

        public void AddLazy(string name, Func<string, IPropertyContainer, ICoreObject, IPropertyAdapter> creatorCallback)
        {
            m_LazyProperties.Add(name, creatorCallback);
        }

        /// <summary>
        /// Removes only a created adapter; a pending lazy entry with the same name stays and can
        /// still be created.
        /// </summary>
        public void Remove(string propertyName)
        {
            m_Properties.Remove(propertyName);
        }

        public void Remove(IPropertyAdapter propertyAdapter)
        {
            m_Properties.Remove(propertyAdapter.PropertyName);
        }

        public void AddPropertyFactory(string type, Func<IPropertyAdapter, IPropertyAdapter> factory)
        {
            if (m_PropertyFactories == null)
            {
                m_PropertyFactories = new Dictionary<string, Func<IPropertyAdapter, IPropertyAdapter>>();
            }

            // The leading '?' is stripped, so "?Scaled" and "Scaled" register the same key, which
            // matches the text after '?' in the indexer.
            m_PropertyFactories.Add(type.TrimStart('?'), factory);
        }
    }

    partial class PropertyContainerTreeNode
    {
        private static bool IsPath(string name)
        {
            // Any backslash makes the name a path, even when the name would otherwise be a local
            // one.
            return name.Contains("\\");
        }

        private static bool IsAbsolutePath(string name)
        {
            // Only two leading backslashes mark a root path. A single leading backslash gives an
            // empty first segment, and that segment maps to this node.
            return name.StartsWith("\\\\", StringComparison.Ordinal);
        }

        private IPropertyAdapter GetPropertyAdapterByPath(string name)
        {
            IPropertyAdapter propertyAdapter;
            if (IsAbsolutePath(name))
            {
                propertyAdapter = GetPropertyAdapterByAbsolutePath(name);
            }
            else
            {
                propertyAdapter = GetPropertyAdapterByRelativePath(name);
            }

            return propertyAdapter;
        }

        private IPropertyAdapter GetPropertyAdapterByAbsolutePath(string absolutePath)
        {
            // For "\\Axis\Speed" the lookup starts at the root with "Axis\Speed".
            var rootPropertyContainer = GetRootPropertyContainer();
            var relativepath = ConvertToRelativePath(absolutePath);
            return rootPropertyContainer.GetPropertyAdapterByRelativePath(relativepath);
        }

        private IPropertyAdapter GetPropertyAdapterByRelativePath(string relativePath)
        {
            // Splits at the first backslash only, so "a\b\c" gives container "a" and remainder
            // "b\c", which that container resolves recursively. A path without a backslash, as
            // from an absolute path with one segment, names a property of this node.
            var names = relativePath.Split(new[] { '\\' }, 2);
            if (names.Length < 2)
            {
                return this[relativePath];
            }
            var relativeContainerName = names[0];
            var relativeTube = names[1];

            var propertyAdapter = GetContainerByRelativePathName(relativeContainerName);
            return propertyAdapter != null ? propertyAdapter[relativeTube] : null;
        }

        /// <summary>
        /// An empty segment comes from a leading single backslash or from doubled separators.
        /// </summary>
        private IPropertyContainer GetContainerByRelativePathName(string relativeContainerName)
        {
            switch (relativeContainerName)
            {
                case "":
                case ".":
                    return this;
                case "..":
                    return m_Parent;
                default:
                    // A child counts only if it is an IPropertyContainer, and looking it up can
                    // trigger its lazy creation.
                    return this[relativeContainerName] as IPropertyContainer;
            }
        }

        /// <summary>
        /// The cast requires every ancestor to be a PropertyContainerTreeNode; otherwise it throws
        /// InvalidCastException.
        /// </summary>
        private PropertyContainerTreeNode GetRootPropertyContainer()
        {
            var root = this;
            while (root.m_Parent != null)
            {
                root = (PropertyContainerTreeNode)root.m_Parent;
            }
            return root;
        }

        private static string ConvertToRelativePath(string name)
        {
            // Removes all leading backslashes, not only the first two.
            return name.TrimStart('\\');
        }
    }
}
