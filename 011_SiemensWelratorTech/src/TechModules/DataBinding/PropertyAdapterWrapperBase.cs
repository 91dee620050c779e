/*
 * Wraps an inner IPropertyAdapter and overlays what an IPropertyDescriptor supplies: name, display
 * name, read-only, browsable and enable overrides, extra services, a change condition, validation
 * and dependencies on other properties. Setting PropertyValue sends a "Common.SetProperty" command
 * through the command processor, while SetValueWithoutCommand writes straight to the inner adapter
 * and then calls the descriptor's OnValueChanged. Events from the inner adapter, from dependency
 * adapters and from Invalidate all pass through FirePropertyChange, which m_Lock guards against
 * re-entry. The first PropertyChanged subscriber hooks the inner adapter and the dependencies, and
 * removing the last one unhooks them.
 */
namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.Tech.TechModules.Common;
    using Siemens.Welrator.Tech.TechModules.Model;
    using Siemens.Welrator.Tech.TmBase.Common;
    using Siemens.Welrator.Tech.TmBase.DataBinding;
    using Siemens.Welrator.Tech.TmBase.Model;
    using Siemens.Welrator.Tech.TmBase.Property;
    using Siemens.Welrator.Tech.TmBase.Step7;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;

    [DebuggerDisplay("PropertyAdapterWrapperBase: {PropertyName} {PropertyType.Name} : {PropertyValue}")]
    internal class PropertyAdapterWrapperBase : IPropertyAdapter, IServiceProvider, IPropertyLocalization, IDisposable, IRefreshSupport
    {
        // fields
        readonly IPropertyAdapter m_PropertyAdapter;
        readonly IPropertyDescriptor m_PropertyDescriptor;
        /// <summary>
        /// Services added at runtime through AddService. They are searched before the descriptor's
        /// and the inner adapter's services, and the list stays null until the first one is added.
        /// </summary>
        List<Object> m_SupportedServices;
        /// <summary>
        /// Subscribers to this wrapper's PropertyChanged. While this is null, the wrapper is not
        /// subscribed to the inner adapter or to any dependency.
        /// </summary>
        EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChangedInternal;
        /// <summary>
        /// True while handlers run and while dependencies are being registered. While it is set,
        /// FirePropertyChange and FireSetPropertyCommand do nothing, and new subscriptions are
        /// recorded as cyclic.
        /// </summary>
        bool m_Lock;
        /// <summary>
        /// Dependency adapters this wrapper currently listens to. It is null when none are
        /// registered, and RegisterDependencies uses that to avoid registering twice.
        /// </summary>
        List<IPropertyAdapter> m_PropertyAdaptersRegisteredFor;
        /// <summary>
        /// Handlers that subscribed while m_Lock was set, i.e. during RegisterDependencies. They
        /// are removed together once they are the only handlers left.
        /// </summary>
        List<EventHandler<PropertyAdapterUpdateEventArgs>> m_CyclicDependancyEventHandler;
        readonly ICommandProcessor m_CommandProcessor;
        /// <summary>
        /// When non-null this replaces the inner adapter's TypeConverter. It is set for enum
        /// properties or through the TypeConverter setter.
        /// </summary>
        TypeConverter m_SpecialTypeConverter;

        // construction
        public PropertyAdapterWrapperBase(IPropertyAdapter propertyAdapter, IPropertyDescriptor propertyDescriptor, ICommandProcessor commandProcessor)
        {
            m_PropertyAdapter = propertyAdapter;
            m_CommandProcessor = commandProcessor;
            m_PropertyDescriptor = propertyDescriptor;

            // These are added before AddValidationRoutine runs, because that routine looks
            // services up through GetService.
            AddService<IPropertyLocalization>(this);
            AddService<IPropertyDescriptor>(propertyDescriptor);

            if (propertyDescriptor.GetService(typeof(IEnumPropertyData)) != null)
            {
                m_SpecialTypeConverter = EnumPropertyTypeConverter.Instance;
            }

            // This must come after the fields and services above are set, since the routine reads
            // PropertyType and several services.
            AddValidationRoutine();
        }

        // interface methods
        public object GetService(Type serviceType)
        {
            // Lookup order is runtime services, then the descriptor's services (both inside
            // GetSupportedService), and last the inner adapter.
            return GetSupportedService(serviceType) ?? m_PropertyAdapter.GetService(serviceType);
        }

        public void SetValueWithoutCommand(object value)
        {
            // For an equal value the inner adapter is left untouched and OnValueChanged is not
            // called. Listeners still get an update event so they re-read the value.
            if (Object.Equals(value, PropertyValue))
            {
                // nothing to do
                FirePropertyChange(new PropertyAdapterUpdateEventArgs(false, false));
                return;
            }

            m_PropertyAdapter.SetValueWithoutCommand(value);

            if (m_PropertyDescriptor.OnValueChanged != null)
            {
                m_PropertyDescriptor.OnValueChanged(this);
            }
        }

        // inteface properties
        public object PropertyValue
        {
            get { return m_PropertyAdapter.PropertyValue; }

            set
            {
                // An unchanged value is ignored with no event and no command.
                if (Object.Equals(value, m_PropertyAdapter.PropertyValue))
                {
                    return;
                }

                // A rejected value is never written. Listeners get the same update arguments that
                // the equal-value path of SetValueWithoutCommand does not use, namely (true,
                // false).
                if (m_PropertyDescriptor.ChangeCondition != null && m_PropertyDescriptor.ChangeCondition(value) == false)
                {
                    // error / notification
                    FirePropertyChange(new PropertyAdapterUpdateEventArgs(true, false));
                    return;
                }

                // The write happens only through the command. It is dropped when no command
                // processor was given or while m_Lock is held.
                FireSetPropertyCommand(value);
            }
        }

        public TypeConverter TypeConverter
        {
            get { return m_SpecialTypeConverter ?? m_PropertyAdapter.TypeConverter; }

            set { m_SpecialTypeConverter = value; }
        }

        public object TypeEditor
        {
            get { return m_PropertyAdapter.TypeEditor; }
        }

        public bool ReadOnly
        {
            get
            {
                bool? propDescProp = m_PropertyDescriptor.ReadOnly;

                // Read-only wins from either side, so the descriptor can only add read-only. For
                // example, descriptor false and adapter true gives true, and descriptor null uses
                // the adapter alone.
                return propDescProp == null ? m_PropertyAdapter.ReadOnly : (bool)propDescProp || m_PropertyAdapter.ReadOnly;
            }
        }

        public bool Browsable
        {
            get
            {
                bool? propDescProp = m_PropertyDescriptor.Browsable;

                // Unlike ReadOnly, a non-null descriptor value fully replaces the adapter's.
                // Descriptor false hides the property even if the adapter says true. Enable below
                // follows the same rule.
                return propDescProp == null ? m_PropertyAdapter.Browsable : (bool)propDescProp;
            }
        }

        public bool Enable
        {
            get
            {
                bool? propDescProp = m_PropertyDescriptor.Enable;

                return propDescProp == null ? m_PropertyAdapter.Enable : (bool)propDescProp;
            }
        }

        public String PropertyName
        {
            get { return m_PropertyDescriptor.Name; }
        }

        public object PropertyOwner
        {
            get { return m_PropertyAdapter.PropertyOwner; }
        }

        public Type PropertyType
        {
            get { return m_PropertyAdapter.PropertyType; }
        }

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                // The first outside subscriber hooks the inner adapter and registers dependencies.
                // m_Lock is held meanwhile, so a dependency that subscribes back to this wrapper
                // during registration does not start the same registration again.
                if (m_PropertyChangedInternal == null && !m_Lock)
                {
                    m_PropertyAdapter.PropertyChanged += OriginalPropertyAdapterPropertyChanged;
                    m_Lock = true;
                    RegisterDependencies();
                    m_Lock = false;
                }
                else if (m_Lock)
                {
                    // A subscription arriving during dependency registration is remembered, so
                    // that it can be removed along with the others once only such handlers remain.
                    if (m_CyclicDependancyEventHandler == null)
                    {
                        m_CyclicDependancyEventHandler = new List<EventHandler<PropertyAdapterUpdateEventArgs>>();
                    }

                    m_CyclicDependancyEventHandler.Add(value);
                }

                // Every handler, cyclic or not, is added to the same chain.
                m_PropertyChangedInternal += value;
            }

            remove
            {
                if (m_PropertyChangedInternal == null)
                {
                    return;
                }

                m_PropertyChangedInternal -= value;

                if (m_PropertyChangedInternal != null)
                {
                    // If the remaining handler count equals the number of recorded cyclic
                    // handlers, the chain is treated as holding only those. They are removed too,
                    // so the chain can become null. For example, with 2 cyclic handlers and 1
                    // outside handler, removing the outside one leaves 2, which equals 2, so both
                    // go.
                    if (m_CyclicDependancyEventHandler != null && m_PropertyChangedInternal.GetInvocationList().Count().Equals(m_CyclicDependancyEventHandler.Count))
                    {
                        foreach (var handler in m_CyclicDependancyEventHandler)
                        {
                            m_PropertyChangedInternal -= handler;
                        }

                        m_CyclicDependancyEventHandler.Clear();
                        m_CyclicDependancyEventHandler = null;
                    }
                }

                // With no subscribers left, stop listening to the inner adapter and to all
                // dependencies.
                if (m_PropertyChangedInternal == null)
                {
                    m_PropertyAdapter.PropertyChanged -= OriginalPropertyAdapterPropertyChanged;
                    UnregisterDependencies();
                }
            }
        }

        public MultiLanguageString GetAttributeName(ITypeDescriptorContext typeContext)
        {
            // Falls back to the plain descriptor name when no display name is set.
            return m_PropertyDescriptor.DisplayName ?? m_PropertyDescriptor.Name;
        }

        // implementation - internal methods

        // Implements a runtime equivalent of AddSupportedService and GetSupportedService
        internal void AddService<T>(T service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            // Checks at runtime that the value is a T. The service is stored as an object and
            // later matched by type.
            if (!typeof(T).IsInstanceOfType(service))
            {
                throw new ArgumentException(string.Format("Type-parameter '{0}' must be in the inheritance hierarchy of the object represented by 'service'",
                                                          typeof(T).FullName));
            }

            // Rejects a second service for T when one is already present in the runtime list or
            // provided by the descriptor.
            var existing = GetSupportedService(typeof(T));
            if (existing != null)
            {
                throw new ArgumentException(string.Format("Service of type {0} already supported by {1}! Property: {2}",
                                                           typeof(T).Name,
                                                           existing.GetType().FullName,
                                                           PropertyName));
            }

            if (m_SupportedServices == null)
            {
                m_SupportedServices = new List<Object>();
            }

            // Lookup uses IsInstanceOfType, so the earliest added service that fits a requested
            // base type or interface is the one returned.
            m_SupportedServices.Add(service);
        }

        /// <summary>
        /// Gets or adds an IPropertyValidateValue service that combines several validations.
        /// Adds enum validation for enum properties, otherwise range validation
        /// for value types.
        /// </summary>
        private void AddValidationRoutine()
        {
            // GetService also asks the inner adapter, so an online provider from any of the three
            // sources disables validation.
            if (GetService(typeof(IOnlineServiceProvider)) != null)
            {
                // don't validate in the online case, since the ONLINE value can be outside the provided limits
                return;
            }

            if (this.m_PropertyDescriptor.GetService(typeof(IPropertyValidateValue)) != null)
            {
                // existing service will be used
                return;
            }

            // The descriptor has no validator at this point, so any validator found comes from the
            // runtime list or the inner adapter.
            var propertyValidateValue = GetService(typeof(IPropertyValidateValue)) as IPropertyValidateValue;

            MulticastValidation multicastValidation;

            if (propertyValidateValue != null)
            {
                // An existing MulticastValidation is reused and extended in place.
                multicastValidation = propertyValidateValue as MulticastValidation;

                if (multicastValidation == null)
                {
                    // A single validator becomes the first delegate of a new multicast. That
                    // multicast is registered on the wrapper, so GetService returns it before the
                    // inner adapter's original validator.
                    multicastValidation = new MulticastValidation();
                    multicastValidation.Validate += propertyValidateValue.ValidateValue;
                    AddService<IPropertyValidateValue>(multicastValidation);
                }
            }
            else
            {
                AddService<IPropertyValidateValue>(multicastValidation = new MulticastValidation());
            }

            // Enum validation takes precedence over range validation. Reference types that have no
            // enum data get no extra check.
            if (GetService(typeof(IEnumPropertyData)) is IEnumPropertyData)
            {
                multicastValidation.Validate += EnumPropertyValidation.ValidateValue;
            }
            else if (PropertyType.IsValueType)
            {
                multicastValidation.Validate += RangeValidation.ValidateValue;
            }
        }

        object GetSupportedService(Type serviceType)
        {
            object findResult = null;

            if (m_SupportedServices != null)
            {
                // Returns the first stored service that is an instance of the requested type, or
                // null.
                findResult = m_SupportedServices.Find(
                        (obj) => serviceType.IsInstanceOfType(obj)
                        );
            }

            // The inner adapter is not consulted here, only in GetService.
            return findResult ?? m_PropertyDescriptor.GetService(serviceType);
        }

        void RegisterDependencies()
        {
            // Returns when there are no dependencies or when they are already registered.
            if (m_PropertyDescriptor.Dependencies == null || m_PropertyAdaptersRegisteredFor != null)
            {
                return;
            }

            foreach (var dependencyInfo in m_PropertyDescriptor.Dependencies)
            {
                // The dependency adapter is looked up by name in its container. Names that resolve
                // to null are skipped without error.
                var dependencyPropertyAdapter = dependencyInfo.PropertyContainer[dependencyInfo.PropertyName];
                if (dependencyPropertyAdapter != null)
                {
                    RegisterDependency(dependencyPropertyAdapter);
                }
            }
        }

        void RegisterDependency(IPropertyAdapter propertyAdapter)
        {
            if (m_PropertyAdaptersRegisteredFor == null)
            {
                m_PropertyAdaptersRegisteredFor = new List<IPropertyAdapter>();
            }

            // The same adapter being reached twice, for example through a duplicated dependency
            // entry, throws instead of subscribing twice.
            if (m_PropertyAdaptersRegisteredFor.Contains(propertyAdapter))
            {
                throw new ArgumentException(String.Format("{0} is already registerd for {1}.PropertyChanged.",
                    PropertyName,
                    propertyAdapter.PropertyName));
            }

            m_PropertyAdaptersRegisteredFor.Add(propertyAdapter);
            propertyAdapter.PropertyChanged += DependencyPropertyChanged;
        }

        void UnregisterDependencies()
        {
            if (m_PropertyAdaptersRegisteredFor == null)
            {
                return;
            }

            // Iterates over a copy, because UnregisterDependency removes entries from the list.
            var pas = new IPropertyAdapter[m_PropertyAdaptersRegisteredFor.Count];
            m_PropertyAdaptersRegisteredFor.CopyTo(pas);

            foreach (var instance in pas)
            {
                UnregisterDependency(instance);
            }

            m_PropertyAdaptersRegisteredFor.Clear();
            // Reset to null so that a later RegisterDependencies call runs again.
            m_PropertyAdaptersRegisteredFor = null;
        }

        void UnregisterDependency(IPropertyAdapter propertyAdapter)
        {
            if (!m_PropertyAdaptersRegisteredFor.Contains(propertyAdapter))
            {
                return;
            }

            propertyAdapter.PropertyChanged -= DependencyPropertyChanged;
            m_PropertyAdaptersRegisteredFor.Remove(propertyAdapter);
        }

        // implementation - private methods
        void FireSetPropertyCommand(Object value)
        {
            // A set requested while handlers run or while dependencies register is silently
            // dropped.
            if (m_Lock)
            {
                return;
            }

            if (m_CommandProcessor != null)
            {
                var setPropertyCmd = m_CommandProcessor.CreateCommand("Common.SetProperty");

                setPropertyCmd.Arguments.Add("NewValue", value);
                setPropertyCmd.Arguments.Add("PropertyAdapter", this);

                // The owner is attached as a command object only when it is an ICoreObject.
                ICoreObject owner = m_PropertyAdapter.PropertyOwner as ICoreObject;

                if (owner != null)
                {
                    setPropertyCmd.CommandObjects = new ICoreObject[] { owner };
                }

                // The command carries the new value and this wrapper. SetPropertyExecutor is what
                // carries it out.
                setPropertyCmd.CommandTarget = new SetPropertyExecutor();
                m_CommandProcessor.Execute(setPropertyCmd);
            }
        }

        // event handlers
        void OriginalPropertyAdapterPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            // Inner adapter events are forwarded with their arguments unchanged.
            FirePropertyChange(e);
        }

        void DependencyPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            var dependency = sender as IPropertyAdapter;

            if (dependency == null)
            {
                return;
            }

            var name = dependency.PropertyName;
            // The matching dependency entry is the first one whose PropertyName equals the
            // sender's name.
            var dependencyInfo = m_PropertyDescriptor.Dependencies.First(di => name.Equals(di.PropertyName));

            // Every bit of the configured reason must be present. With a configured reason of
            // flags A|B, an event with only A is ignored, and one with A|B or A|B|C passes.
            if ((e.PropertyChangedReason & dependencyInfo.ChangedReason) != dependencyInfo.ChangedReason)
            {
                return;
            }

            // Listeners receive the arguments configured on the dependency, not the dependency's
            // own event arguments.
            FirePropertyChange(dependencyInfo.ConsequenceArgs);
        }

        void FirePropertyChange(PropertyAdapterUpdateEventArgs args)
        {
            // Events raised while handlers are running are dropped, not queued.
            if (m_PropertyChangedInternal == null || m_Lock)
            {
                return;
            }

            // add lock for Asynchronous Events
            m_Lock = true;

            // The lock is released even if a handler throws.
            try
            {
                m_PropertyChangedInternal(this, args);
            }
            finally
            {
                m_Lock = false;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            // Only the inner adapter is disposed, and only if it implements IDisposable.
            var d = m_PropertyAdapter as IDisposable;
            if (d != null)
            {
                d.Dispose();
            }

            GC.SuppressFinalize(this);
        }

        #endregion

        #region IRefreshSupport

        public void Invalidate(PropertyChangedReason reason)
        {
            // Lets outside code, such as a change mediator, force a refresh with a given reason.
            FirePropertyChange(new PropertyAdapterUpdateEventArgs(reason, true, false));
        }

        #endregion
    }
}
