/*
 * Holds a list of property adapters for data binding and gives them out by name. It relays each
 * adapter's PropertyChanged as a single ObjectChanged event on the container. The constructor
 * copies the given adapters into its own list and subscribes to every one of them; adapters
 * appended later through Add are not subscribed. A name lookup strips a "ro_" marker and, for
 * PropertyAdapterCore instances, sets ReadOnly from whether the marker was present. Because of
 * this, the same adapter object switches between read-only and writable depending on the name used
 * last. GetService hands back the container itself for any type it implements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding
{
    internal class PropertyContainer : IPropertyContainer, IServiceProvider
    {
        #region Constructor

        internal PropertyContainer(IEnumerable<IPropertyAdapter> proprtyAdapters)
        {
            if (proprtyAdapters == null)
            {
                throw new ArgumentNullException(nameof(proprtyAdapters));
            }
            // ToList builds a separate list, so Add and Remove change only this copy and never the
            // caller's collection.
            PropertyAdapters = proprtyAdapters.ToList();
            // Must follow the assignment above, because the subscription walks PropertyAdapters.
            SubscribeToPropertyChanged();
        }

        #endregion

        #region IPropertyContainer Member

        public IPropertyAdapter this[string name] => GetPropertyAdapter(name);

        private IPropertyAdapter GetPropertyAdapter(string name)
        {
            // Null or empty names return null before the adapter list is searched.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Replace removes every "ro_" occurrence, not only a leading one, so "ro_Speed" and
            // "Speed" both find the adapter named "Speed". When nothing matches, adapter is null
            // and is returned as is by the branch below.
            var adapter = PropertyAdapters.FirstOrDefault(propertyAdapter => propertyAdapter.PropertyName == name.Replace("ro_", ""));

            var loadedAdapterCore = adapter as PropertyAdapterCore;
            if (loadedAdapterCore == null)
            {
                return adapter;
            }
            // This changes state that is shared on the adapter. Looking up "ro_Speed" makes it
            // read-only, and a later lookup of "Speed" makes the same object writable again.
            loadedAdapterCore.ReadOnly = name.StartsWith("ro_");
            return loadedAdapterCore;
        }

        /// <summary>
        /// A new list is built on every access, so callers get a snapshot that does not follow
        /// later Add or Remove calls.
        /// </summary>
        public IList<string> Properties => PropertyAdapters.Select(propertyAdapter => propertyAdapter.PropertyName).ToList();

        public event EventHandler ObjectChanged
        {
            add { ObjectChangedEvent += value; }
            remove { ObjectChangedEvent -= value; }
        }

        #endregion

        /// <summary>
        /// Backing event for the public ObjectChanged accessors; both the adapter relay and
        /// FireObjectChangedEvent raise it.
        /// </summary>
        private event EventHandler ObjectChangedEvent;

        #region Protected members

        /// <summary>
        /// Protected so derived containers share it. It is non-null only after the constructor has
        /// run.
        /// </summary>
        protected IList<IPropertyAdapter> PropertyAdapters;

        protected void Add(IPropertyAdapter propertyAdapter)
        {
            if (propertyAdapter == null)
            {
                throw new ArgumentNullException(nameof(propertyAdapter));
            }
            PropertyAdapters.Add(propertyAdapter);
        }

        protected void Remove(IPropertyAdapter propertyAdapter)
        {
            if (propertyAdapter == null)
            {
                throw new ArgumentNullException(nameof(propertyAdapter));
            }
            PropertyAdapters.Remove(propertyAdapter);
        }

        #endregion

        #region Private members

        private void SubscribeToPropertyChanged()
        {
            PropertyAdapters.ForEach(
                                     propertyAdapter =>
                                     propertyAdapter.PropertyChanged += PropertyAdapterOnPropertyChanged);
        }

        private void PropertyAdapterOnPropertyChanged(object sender,
                                                      PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            var ev = ObjectChangedEvent;
            if (ev != null)
            {
                // The args carry no detail, so subscribers learn only that some adapter changed,
                // not which property or value.
                ev.Invoke(this, new EventArgs());
            }
        }

        #endregion

        #region implemented IServiceProvider

        public object GetService(Type serviceType)
        {
            return OnGetService(serviceType);
        }

        private object OnGetService(Type serviceType)
        {
            // Returns this when the container is an instance of serviceType, for example
            // IPropertyContainer or IServiceProvider, and null for any other type.
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        #endregion

        #region Internal

        /// <summary>
        /// Raises ObjectChanged with the same empty args as the relay, but without any adapter
        /// having changed.
        /// </summary>
        public void FireObjectChangedEvent()
        {
            var ev = ObjectChangedEvent;
            if (ev != null)
            {
                ev.Invoke(this, new EventArgs());
            }
        }

        #endregion
    }
}
