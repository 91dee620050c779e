/*
 * Presents one stable IPropertyAdapter whose values, metadata and change notifications come from
 * whichever adapter a selector function picks from a trigger adapter. The reported property name
 * stays fixed. The selection is made once at construction and again whenever the trigger raises a
 * change with reason Unspecified. Subscriptions to the trigger and the selected adapter exist only
 * while this switch has listeners of its own: the first handler added wires them up and receives
 * an immediate update, and removing the last handler unwires them. Derived classes can replace
 * this wiring through the virtual RegisterChanged, UnregisterChanged and SwitchProperty.
 */
namespace Siemens.Welrator.Tech.TmBase.DataBinding.PropertyAdapter
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Automation.Basics.DataBinding;
    using JetBrains.Annotations;

    internal class PropertyAdapterSwitch : IPropertyAdapter, IServiceProvider
    {
        [NotNull]
        private readonly string m_PropertyName;
        /// <summary>
        /// Extra services added via AddService. GetService consults them, in the order they were
        /// added, only when the selected adapter returns null.
        /// </summary>
        private readonly List<object> m_AdditionalServices;

        /// <summary>
        /// Called with m_SwitchTrigger to pick the adapter that the delegating members forward to.
        /// </summary>
        [NotNull]
        protected readonly Func<IPropertyAdapter, IPropertyAdapter> m_PropertySelector;

        [NotNull]
        protected readonly IPropertyAdapter m_SwitchTrigger;

        /// <summary>
        /// The adapter currently forwarded to. SwitchProperty replaces it when the selector returns
        /// a different one.
        /// </summary>
        [CanBeNull]
        protected IPropertyAdapter m_ActualProperty;

        public PropertyAdapterSwitch([NotNull] string propertyName, [NotNull] IPropertyAdapter switchTrigger, [NotNull] Func<IPropertyAdapter, IPropertyAdapter> propertySelector)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            if (switchTrigger == null)
            {
                throw new ArgumentNullException("switchTrigger");
            }
            if (propertySelector == null)
            {
                throw new ArgumentNullException("propertySelector");
            }

            m_PropertyName = propertyName;
            m_SwitchTrigger = switchTrigger;
            m_PropertySelector = propertySelector;

            // Selecting up front lets the delegating properties work before anyone subscribes to
            // PropertyChanged.
            m_ActualProperty = propertySelector(switchTrigger);

            m_AdditionalServices = new List<object>();
        }

        public object GetService(Type serviceType)
        {
            // The selected adapter is asked first. When it returns null for a type, the first
            // added service that is an instance of that type is returned, or null if none is.
            return ((IServiceProvider)m_ActualProperty).GetService(serviceType) ?? m_AdditionalServices.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public void SetValueWithoutCommand(object value)
        {
            m_ActualProperty.SetValueWithoutCommand(value);
        }

        #region IPropertyAdapter

        public object PropertyValue
        {
            get { return m_ActualProperty.PropertyValue; }
            set { m_ActualProperty.PropertyValue = value; }
        }

        public TypeConverter TypeConverter
        {
            get { return m_ActualProperty.TypeConverter; }
        }

        public object TypeEditor
        {
            get { return m_ActualProperty.TypeEditor; }
        }

        public bool ReadOnly
        {
            get { return m_ActualProperty.ReadOnly; }
        }

        public bool Browsable
        {
            get { return m_ActualProperty.Browsable; }
        }

        public bool Enable
        {
            get { return m_ActualProperty.Enable; }
        }

        public string PropertyName
        {
            get { return m_PropertyName; }
        }

        public object PropertyOwner
        {
            get { return m_ActualProperty.PropertyOwner; }
        }

        public Type PropertyType
        {
            get { return m_ActualProperty.PropertyType; }
        }

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                // Only the first subscriber triggers wiring, so the sources are subscribed once no
                // matter how many handlers are added.
                if (m_PropertyChanged == null)
                {
                    // Refreshes a selection that may have gone stale while nobody listened.
                    // Because m_PropertyChanged is still null here, SwitchProperty only swaps the
                    // field and raises nothing.
                    SwitchProperty();

                    RegisterChanged();

                    // Only this new handler gets the initial update; handlers added later get
                    // none.
                    value(this, new PropertyAdapterUpdateEventArgs(true, false));
                }

                m_PropertyChanged += value;
            }
            remove
            {
                m_PropertyChanged -= value;

                // Once the last handler is gone the sources are released, so they hold no
                // reference back to this switch.
                if (m_PropertyChanged == null)
                {
                    UnregisterChanged();
                }
            }
        }
        #endregion

        #region Custom stuff

        /// <summary>
        /// Backing delegate. A null value marks the state where there are no listeners and the
        /// sources are not subscribed.
        /// </summary>
        private event EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

        /// <summary>
        /// Runs only on the first subscription. The trigger drives reselection, and changes from
        /// the selected adapter are forwarded.
        /// </summary>
        protected virtual void RegisterChanged()
        {
            m_SwitchTrigger.PropertyChanged += SwitchTriggerOnPropertyChanged;
            m_ActualProperty.PropertyChanged += ActualPropertyOnPropertyChanged;
        }

        /// <summary>
        /// Must mirror RegisterChanged, because the add and remove accessors call the two as a
        /// pair.
        /// </summary>
        protected virtual void UnregisterChanged()
        {
            m_ActualProperty.PropertyChanged -= ActualPropertyOnPropertyChanged;
            m_SwitchTrigger.PropertyChanged -= SwitchTriggerOnPropertyChanged;
        }

        private void ActualPropertyOnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs args)
        {
            FirePropertyChanged(args);
        }

        protected void FirePropertyChanged(PropertyAdapterUpdateEventArgs args)
        {
            if (m_PropertyChanged != null)
            {
                m_PropertyChanged(this, args);
            }
        }

        protected void SwitchTriggerOnPropertyChanged(object sender, [NotNull] PropertyAdapterUpdateEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            // Changes with any other reason are ignored and leave the selection as it is.
            if (args.PropertyChangedReason == PropertyAdapterUpdateEventArgs.UpdateReason.Unspecified)
            {
                SwitchProperty();
            }
        }

        protected virtual void SwitchProperty()
        {
            IPropertyAdapter property = m_PropertySelector(m_SwitchTrigger);
            // This is static object.Equals, so two nulls count as equal and nothing is rewired
            // when the selection is unchanged.
            if (Equals(property, m_ActualProperty))
            {
                return;
            }

            // The handler moves from the old adapter to the new one only when RegisterChanged has
            // run; with no listeners there is no subscription to move.
            if (m_PropertyChanged != null)
            {
                m_ActualProperty.PropertyChanged -= ActualPropertyOnPropertyChanged;
            }

            m_ActualProperty = property;

            if (m_PropertyChanged != null)
            {
                m_ActualProperty.PropertyChanged += ActualPropertyOnPropertyChanged;
                // Tells listeners the value source changed, using the same update arguments as the
                // first-subscription callback.
                ActualPropertyOnPropertyChanged(this, new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        /// <summary>
        /// Returns this so calls can be chained right after construction.
        /// </summary>
        public PropertyAdapterSwitch AddService(object service)
        {
            m_AdditionalServices.Add(service);
            return this;
        }
        #endregion
    }
}
