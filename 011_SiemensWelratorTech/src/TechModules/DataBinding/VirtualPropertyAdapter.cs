using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    /// <summary>
    /// Virtual or composite property of an entity.
    /// </summary>
    /// <typeparam name="T">The underlying type.</typeparam>
    internal class VirtualPropertyAdapter<T> : IPropertyAdapter, IServiceProvider, IDynamic
    {
        #region Fields

        protected Func<IPropertyContainer, T> m_ValueGet;
        readonly System.Action<IPropertyContainer, Object> m_ValueSet;
        IPropertyContainer m_PropertyContainer;

        readonly String[] m_PropertyNamesForRefresh;

        private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

        readonly List<object> m_Services;

        #endregion Fields

        #region Properties

        /// <summary>
        /// IDynamic is always answered with this instance; other services come from the list passed
        /// at construction, first match by type.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IDynamic))
            {
                return this as IDynamic;
            }
            return m_Services == null ? null : m_Services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public void SetValueWithoutCommand(Object value)
        {
            // Writes to an adapter built without a setter are ignored rather than rejected.
            if (ReadOnly) { return; }

            m_ValueSet(m_PropertyContainer, value);
        }

        #region Implementation of IPropertyAdapter

        /// <summary>Gets or sets the value of the property.</summary>
        public Object PropertyValue
        {
            get { return m_ValueGet(m_PropertyContainer); }
            set { SetValueWithoutCommand(value); }
        }

        /// <summary>Gets the converter to be used with the property.</summary>
        public TypeConverter TypeConverter { get; internal set; }

        /// <summary>
        /// Gets the editor associated with the property.
        /// </summary>
        public object TypeEditor
        {
            get
            {
                return null;
            }
        }

        /// <summary>Gets a value indicating whether the property is read-only.</summary>
        public bool ReadOnly { get { return m_ValueSet == null; } }

        /// <summary>Indicates in which context the property shall be seen/shown to the user. If false, the visibility
        /// flag will be false for all contexts, regardless of what was defined in VisibilityInContext.</summary>
        public bool Browsable { get; set; } = true;

        /// <summary>Indicates whether the value for this property shall be enabled.</summary>
        public bool Enable
        {
            get { return true; }
        }

        /// <summary>Gets the name of the property associated with this instance.</summary>
        public String PropertyName { get; }

        /// <summary>
        /// Returns the owner of the property.
        /// </summary>
        public object PropertyOwner
        {
            get { return m_PropertyContainer as object; }
        }

        /// <summary>Gets the type of this property.</summary>
        public Type PropertyType
        {
            get { return typeof(T); }
        }

        /// <summary>Raised when the value or other data of the work item has been modified.</summary>
        public virtual event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                // As with the status icon, the refresh properties are subscribed only for the
                // first listener and released after the last one leaves.
                if (m_PropertyNamesForRefresh != null && m_PropertyChanged == null)
                {
                    foreach (var name in m_PropertyNamesForRefresh)
                    {
                        // A refresh name missing from the container gives a null adapter here and
                        // throws.
                        m_PropertyContainer[name].PropertyChanged += OnPropertyChanged;
                    }
                }

                m_PropertyChanged += value;
            }
            remove
            {
                m_PropertyChanged -= value;
            
                if (m_PropertyNamesForRefresh != null && m_PropertyChanged == null)
                {
                    foreach (var name in m_PropertyNamesForRefresh)
                    {
                        m_PropertyContainer[name].PropertyChanged -= OnPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Intialize the Adapter with a propertyContainer.
        /// </summary>
        /// <param name="propertyContainer"></param>
        public void InitializePropertyContainer(IPropertyContainer propertyContainer)
        {
            m_PropertyContainer = propertyContainer;
        }

        private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs args)
        {
            if (m_PropertyChanged != null)
            {
                // Forwards the original args but with this adapter as sender, so listeners see a
                // change of the virtual property.
                m_PropertyChanged(this, args);
            }
        }
     #endregion Implementation of IPropertyAdapter

        #endregion Properties

        public VirtualPropertyAdapter(string propertyName, Func<IPropertyContainer, T> valueGet, Action<IPropertyContainer, Object> valueSet = null, string propertyNameForRefresh = null, IEnumerable<object> services = null)
        {
            m_ValueGet = valueGet;
            PropertyName = propertyName;
            m_ValueSet = valueSet;

            // The refresh list is comma separated with spaces allowed, e.g. "A, B" gives the names
            // A and B.
            m_PropertyNamesForRefresh = propertyNameForRefresh != null ?
                (from n in propertyNameForRefresh.Split(',') select n.Trim()).ToArray() :
                null;
            if (services != null)
            {
                m_Services = services.ToList();
            }
        }
    }
}
