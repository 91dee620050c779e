/*
 * Exposes a read-only, computed icon property that summarises the status of a set of watched
 * adapters as Error, Warning, Modified or Default. Each watched adapter is filed in one list of
 * m_StateCache according to its own state. The icon and this adapter's own validation result come
 * from the first non-empty list. The first subscriber to PropertyChanged makes it re-file every
 * watched adapter and hook their PropertyChanged. From then on a value change moves the adapter
 * between lists, and this adapter's event is raised only when the overall state changes. When the
 * last subscriber leaves, the watched adapters are unhooked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    /// <summary>
    /// The base gets a null getter, which the constructor replaces, and a null setter, so ReadOnly
    /// is true and writes are ignored.
    /// </summary>
    internal sealed class StatusIconPropertyAdapter : VirtualPropertyAdapter<ImageResource>, IPropertyValidateValue, IInitialValue
    {
        #region Types

        /// <summary>
        /// The numeric values do not set precedence; the order of the lists in m_StateCache does.
        /// Default being 0 matters, because it is what FirstOrDefault yields when every list is
        /// empty.
        /// </summary>
        private enum PropertyState { Error = 3, Warning = 2, Modified = 1, Default = 0 }

        #endregion Types

        #region Fields

        /// <summary>
        /// Static and shared by all instances. Every state maps to exactly one icon, so the lookups
        /// in GetStateIcon and InitialValue cannot miss.
        /// </summary>
        private static readonly Dictionary<PropertyState, ImageResource> s_Icons = new Dictionary<PropertyState, ImageResource>
        {
            { PropertyState.Error, new ImageResource(CommonResource.ICO_PE_Tree_Error) },
            { PropertyState.Warning, new ImageResource(CommonResource.ICO_PE_Tree_StepWarning) },
            { PropertyState.Modified, new ImageResource(CommonResource.ICO_PE_Tree_StepDone) },
            { PropertyState.Default, new ImageResource(CommonResource.ICO_PE_Tree_StepDefault) }
        };

        /// <summary>
        /// Records exactly which adapters currently have this object's handler attached, so that
        /// unhooking removes just those, even if m_StatusRelevantProperties has grown since they
        /// were hooked.
        /// </summary>
        private readonly List<IPropertyAdapter> m_RegisteredProperties = new List<IPropertyAdapter>();

        /// <summary>
        /// Backing delegate for the overridden event. Whether it is null decides if watched
        /// adapters are hooked and if events are raised.
        /// </summary>
        private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

        private readonly Dictionary<PropertyState, List<IPropertyAdapter>> m_StateCache;

        private readonly List<IPropertyAdapter> m_StatusRelevantProperties;

        #endregion Fields

        #region Constructors

        public StatusIconPropertyAdapter(string propertyName, IPropertyContainer properties, IEnumerable<string> relevantPropertyNames)
            : base(propertyName, null, null, null, null)
        {
            InitializePropertyContainer(properties);
            m_StateCache = new Dictionary<PropertyState, List<IPropertyAdapter>>
            {
                {PropertyState.Error, new List<IPropertyAdapter>()},
                {PropertyState.Warning, new List<IPropertyAdapter>()},
                {PropertyState.Modified, new List<IPropertyAdapter>()},
                {PropertyState.Default, new List<IPropertyAdapter>()}
            };
            m_ValueGet = GetStateIcon;
            // Names the container does not resolve are dropped silently. A null
            // relevantPropertyNames throws ArgumentNullException from Select.
            m_StatusRelevantProperties = relevantPropertyNames.Select(name => properties[name]).Where(property => property != null).ToList();
            foreach (IPropertyAdapter relevantProperty in m_StatusRelevantProperties)
            {
                // Files every adapter once at construction. This runs validation and the
                // initial-value comparison for each of them.
                m_StateCache[GetState(relevantProperty)].Add(relevantProperty);  
            }
        }

        /// <summary>
        /// Wraps the adapters in a new PropertyContainer keyed by PropertyName, so two adapters
        /// with the same name throw ArgumentException there.
        /// </summary>
        public StatusIconPropertyAdapter(string propertyName, params IPropertyAdapter[] properties)
            : this(propertyName, new PropertyContainer(properties), properties.Select(p => p.PropertyName))
        {
        }

        #endregion Constructors

        #region Methods

        private ImageResource GetStateIcon(IPropertyContainer arg)
        {
            return s_Icons[GetCurrentState()];
        }
        
        private void StatusIconPropertyAdapterPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            // Only changes that include the Value flag can alter an adapter's state. Other reasons
            // are ignored.
            if ((e.PropertyChangedReason & PropertyChangedReason.Value) == PropertyChangedReason.Value)
            {
                if (UpdateState(sender as IPropertyAdapter))
                {
                    FirePropertyChanged(new PropertyAdapterUpdateEventArgs(PropertyChangedReason.All, true, false));
                }
            }
        }

        /// <summary>
        /// Updates the internal state (inside the cache).
        /// </summary>
        /// <param name="propertyAdapter"></param>
        /// <returns>Whether the state of the StatusIconPropertyAdapter changed.</returns>
        private bool UpdateState(IPropertyAdapter propertyAdapter)
        {
            var newState = GetState(propertyAdapter);
            // An adapter found in no list counts as Default. If it is then evaluated as Default,
            // nothing changes. Otherwise the Remove on the Default list does nothing and the
            // adapter is added to its new list.
            var oldState = GetOldState(propertyAdapter);

            if (newState == oldState)
            {
                return false;
            }

            // Captured before the move so the overall state can be compared afterwards. Example: A
            // is in Warning and B in Default, and A becomes valid and unmodified. The overall
            // state was Warning and is now Default, so the method returns true. If A were in Error
            // and B moved to Warning, the overall state would stay Error and it would return
            // false.
            var currentState = GetCurrentState();
            m_StateCache[oldState].Remove(propertyAdapter);
            m_StateCache[newState].Add(propertyAdapter);

            return currentState != GetCurrentState();
        }

        private PropertyState GetCurrentState()
        {
            // Walks the lists in the order they were inserted into the dictionary (Error, Warning,
            // Modified, Default), so the worst state that is present wins. With every list empty
            // the result is Default.
            return m_StateCache
                .Where(stateItem => stateItem.Value.Count > 0)
                .Select(stateItem => stateItem.Key)
                .FirstOrDefault();
        }

        private PropertyState GetOldState(IPropertyAdapter propertyAdapter)
        {
            var oldState = PropertyState.Default;
            // Linear search over every list. The first list that contains the adapter gives its
            // recorded state.
            foreach (var stateItem in m_StateCache)
            {
                if (stateItem.Value.Contains(propertyAdapter))
                {
                    oldState = stateItem.Key;
                    break;
                }
            }

            return oldState;
        }
        
        private static PropertyState GetState(IPropertyAdapter propertyAdapter)
        {
            // Precedence is error, then warning, then modified. A modified value that also has a
            // validation warning is filed as Warning.
            var errorState = GetErrorState(propertyAdapter);

            if (errorState == ErrorState.Error)
            {
                return PropertyState.Error;
            }

            if (errorState == ErrorState.Warning)
            {
                return PropertyState.Warning;
            }

            if (CheckIfModified(propertyAdapter))
            {
                return PropertyState.Modified;
            }

            return PropertyState.Default;
        }

        #region IPropertyAdapter Implementation

        /// <summary>Raised when the value or other data of the work item has been modified.</summary>
        public override event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                if (value == null) throw new ArgumentNullException("value");

                // While nobody listened, the watched adapters were not hooked, so their lists may
                // be stale. The first subscriber therefore triggers a re-evaluation of each one
                // before hooking it, and no event is raised for that.
                if (m_PropertyChanged == null)
                {
                    foreach (var statusRelevantProperty in m_StatusRelevantProperties)
                    {
                        UpdateState(statusRelevantProperty);
                        RegisterProperty(statusRelevantProperty);
                    }
                }
                else
                {
                    // Only subscribers after the first get an immediate callback, and it comes
                    // before they join the delegate.
                    value(this, new PropertyAdapterUpdateEventArgs(true, false));
                }

                m_PropertyChanged += value;
            }

            remove
            {
                m_PropertyChanged -= value;
                // Once the last subscriber is gone, every hooked adapter is unhooked and the list
                // is cleared, so the next first subscription hooks each one once again.
                if (m_PropertyChanged == null)
                {
                    foreach (var statusRelevantProperty in m_RegisteredProperties)
                    {
                        statusRelevantProperty.PropertyChanged -= StatusIconPropertyAdapterPropertyChanged;
                    }
                    m_RegisteredProperties.Clear();
                }
            }
        }

        private void RegisterProperty(IPropertyAdapter statusRelevantProperty)
        {
            statusRelevantProperty.PropertyChanged += StatusIconPropertyAdapterPropertyChanged;
            m_RegisteredProperties.Add(statusRelevantProperty);
        }

        #endregion IPropertyAdapter Implementation

        /// <summary>
        /// Adds a property that has an influence on the status to the adapter.
        /// </summary>
        /// <param name="propertyAdapter">The new property.</param>
        public void AddStatusRelevantProperty(IPropertyAdapter propertyAdapter)
        {
            // Not checked against the existing watch list, so adding an adapter that is already
            // watched files it a second time.
            m_StatusRelevantProperties.Add(propertyAdapter);
            m_StateCache[GetState(propertyAdapter)].Add(propertyAdapter);

            // With no subscribers the adapter is not hooked yet. The first subscription will hook
            // it through m_StatusRelevantProperties.
            if (m_PropertyChanged != null)
            {
                RegisterProperty(propertyAdapter);

                // Raised even when the new adapter leaves the overall state unchanged.
                FirePropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        private void FirePropertyChanged(PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
        {
            if (m_PropertyChanged != null)
            {
                m_PropertyChanged(this, propertyAdapterUpdateEventArgs);
            }
        }

        private static bool CheckIfModified(IPropertyAdapter propertyAdapter)
        {
            // get original/initial value from IInitialValue
            var propertyAdapterInitialValueAccess = ((IServiceProvider)propertyAdapter).GetService(typeof(IInitialValue)) as IInitialValue ?? propertyAdapter as IInitialValue;
            // The adapter must implement IServiceProvider, or the cast above throws. Its service
            // is preferred, with the adapter itself as fallback. Without an initial value, the
            // adapter is never treated as modified.
            if (propertyAdapterInitialValueAccess == null)
            {
                return false;
            }

            var propertyValue = propertyAdapter.PropertyValue;
            var previousPropertyValue = propertyAdapterInitialValueAccess.InitialValue;

            if (previousPropertyValue == null && propertyValue == null)
            {
                return false;
            }

            // Example: initial null and current 5 gives modified. Initial 3 and current 3 as the
            // same type gives not modified. A boxed int 3 against a boxed long 3 counts as
            // modified, because Equals compares type as well as value.
            if (previousPropertyValue == null || propertyValue == null || !previousPropertyValue.Equals(propertyValue))
            {
                return true;
            }

            return false;
        }

        private static ErrorState GetErrorState(IPropertyAdapter propertyAdapter)
        {
            // Same lookup order as CheckIfModified. An adapter without a validator counts as Ok.
            var validatePropertyAdapter = ((IServiceProvider)propertyAdapter).GetService(typeof(IPropertyValidateValue)) as IPropertyValidateValue ?? propertyAdapter as IPropertyValidateValue;
            if (validatePropertyAdapter == null)
            {
                return ErrorState.Ok;
            }

            IErrorInfo errorInfo = new Framework.TfRolloutInfo();
            // Validates the adapter's current value against a fresh TfRolloutInfo with the
            // invariant culture. Only the ErrorState it ends up holding is used, and the boolean
            // result is ignored.
            validatePropertyAdapter.ValidateValue(propertyAdapter.PropertyValue, new PETypeDescriptorContext(null, propertyAdapter), System.Globalization.CultureInfo.InvariantCulture, errorInfo);

            return errorInfo.ErrorState;
        }

        #region Implementation of IPropertyValidateValue

        /// <summary>
        /// Ignores inputValue and reports the aggregate state. Modified and Default both map to Ok,
        /// and the method returns true in every case. Because of this, one
        /// StatusIconPropertyAdapter can watch another.
        /// </summary>
        public bool ValidateValue(object inputValue, System.ComponentModel.ITypeDescriptorContext typeContext, System.Globalization.CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            if (errorInfo == null)
            {
                throw new ArgumentNullException("errorInfo");
            }
            
            switch (GetCurrentState())
            {
                case PropertyState.Error:
                    errorInfo.ErrorState = ErrorState.Error;
                    break;
                case PropertyState.Warning:
                    errorInfo.ErrorState = ErrorState.Warning;
                    break;
                default:
                    errorInfo.ErrorState = ErrorState.Ok;
                    break;
            }
                        
            return true;
        }

        public object InitialValue
        {
            // Serves as the baseline when another StatusIconPropertyAdapter watching this one
            // checks for modification. Any icon other than Default then counts as modified.
            get { return s_Icons[PropertyState.Default]; }
        }

        #endregion

        #endregion Methods
    }
}
