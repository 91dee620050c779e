/*
 * Holds a fixed set of property adapters keyed by name, so callers can look one up by name, list
 * the names, or enumerate the adapters, and disposing it disposes each adapter that is disposable.
 * The enumerable constructor adds the adapters one at a time through Add, which rejects null
 * names, null adapters and duplicate names, and raises ObjectChanged for each adapter it adds. The
 * dictionary constructor instead hands the dictionary and the read-only flag straight to the
 * collection, so none of those checks run and no event is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    /// <summary>
    /// PropertyContainer.
    /// </summary>
    internal class PropertyContainer : IPropertyContainer, IEnumerable<IPropertyAdapter>, IDisposable
    {
        #region Fields

        /// <summary>
        /// Maps each name to its adapter. Values come back as object and are cast to
        /// IPropertyAdapter when they are read.
        /// </summary>
        private readonly NameObjectCollection m_PropertyAdapters;
        #endregion Fields

        #region Initialization
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyContainer"/> class.
        /// </summary>
        public PropertyContainer(Dictionary<string, IPropertyAdapter> propertyAdapters, bool isReadOnly)
        {
            // Bypasses Add, so null values or any other content of the dictionary are stored
            // without checks.
            m_PropertyAdapters = new NameObjectCollection(propertyAdapters, isReadOnly);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyContainer"/> class.
        /// </summary>
        public PropertyContainer()
            : this((IEnumerable<IPropertyAdapter>)null)
        { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyContainer"/> class.
        /// </summary>
        /// <param name="propertyAdapters"></param>
        public PropertyContainer(IEnumerable<IPropertyAdapter> propertyAdapters)
        {
            // Starts empty. AddRange returns at once for null input, which is how the
            // parameterless constructor gets an empty container.
            m_PropertyAdapters = new NameObjectCollection();
            AddRange(propertyAdapters);
        }
        
        #endregion Initialization

        #region Methods

        private void Add(IPropertyAdapter propertyAdapter)
        {
            // Keys the adapter by its own PropertyName. A null adapter throws
            // NullReferenceException here, before the overload's null check is reached.
            Add(propertyAdapter.PropertyName, propertyAdapter);
        }

        private void Add(string name, IPropertyAdapter propertyAdapter)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (propertyAdapter == null)
            {
                throw new ArgumentNullException("propertyAdapter", string.Format("Name: '{0}'", name));
            }
            
            // A repeated name aborts construction. For example, adapters named "A", "B", "A" store
            // the first two, and then the third throws ArgumentException.
            if (m_PropertyAdapters.AllKeys.Contains(name))
            {
                throw new ArgumentException(string.Format("PropertyAdapter '{0}' already exists!", name), "name");
            }

            m_PropertyAdapters.Add(name, propertyAdapter);

            var item = new KeyValuePair<string, IPropertyAdapter>(name, propertyAdapter);
            // Listeners receive the name and the adapter together as a KeyValuePair.
            FireListChanged(ListChangedReason.ItemAdded, item);
        }

        private void AddRange(IEnumerable<IPropertyAdapter> propertyAdapters)
        {
            if (propertyAdapters == null)
            {
                return;
            }

            // Stops at the first adapter that throws. Because this runs inside the constructor,
            // the exception leaves the constructor and the partly filled container is never
            // returned.
            foreach (var item in propertyAdapters)
            {
                Add(item);
            }
        }

        private void FireListChanged(ListChangedReason listChangedReason, object item)
        {
            // Copies the handler into a local first, so an unsubscribe between the null test and
            // the call cannot leave a null delegate to invoke.
            var handler = ObjectChanged;
            if (handler != null)
            {
                handler(this, new ListChangedEventArgs(listChangedReason, item));
            }
        }

        #endregion

        #region IPropertyContainer Members
        /// <summary>
        /// Occurs when the properties of the property container change.
        /// </summary>
        public event EventHandler ObjectChanged;

        public IList<string> Properties
        {
            get { return m_PropertyAdapters.AllKeys; }
        }

        public IPropertyAdapter this[string name]
        {
            // The as-cast turns a non-adapter entry into null. StatusIconPropertyAdapter drops
            // null results from this indexer.
            get { return m_PropertyAdapters[name] as IPropertyAdapter; }
        }

        #endregion

        #region IEnumerable<IPropertyAdapter> Members

        public IEnumerator<IPropertyAdapter> GetEnumerator()
        {
            // Unlike the indexer, Cast throws InvalidCastException during enumeration if a stored
            // value is not an IPropertyAdapter.
            return m_PropertyAdapters.AllValues.Cast<IPropertyAdapter>().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose the PropertyContainer.
        /// </summary>
        public void Dispose()
        {
            // Disposes only the entries that implement IDisposable. The rest are simply dropped by
            // the Clear that follows.
            foreach (object entry in m_PropertyAdapters.AllValues)
            {
                IDisposable disposableProperty = entry as IDisposable;
                if (disposableProperty != null)
                {
                    disposableProperty.Dispose();
                }
            }

            m_PropertyAdapters.Clear();

            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
