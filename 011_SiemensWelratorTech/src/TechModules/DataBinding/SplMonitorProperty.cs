/*
 * Read-only property showing a member's monitor value. It reads the
 * "PlcLanguages.BlockInterface.MonitorValue" adapter from the member's property container. Each
 * change of that adapter is raised again both as a PropertyChanged update and as the
 * ITfProperty.ValueChanged event. Writes throw InvalidOperationException, and online state comes
 * from a TechOnlineService created for the block and released by Dispose.
 */
namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using Siemens.Welrator.Tech.TmBase.Common;
    using Siemens.Welrator.Tech.TmBase.Model;
    using Siemens.Welrator.Tech.TmBase.Property;
    using Siemens.Welrator.Tech.TmBase.Step7;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    internal class SplMonitorProperty : AbstractSplProperty, IOnlineServiceProvider, IDisposable, ITfProperty
    {
        #region Members

        private readonly IPropertyAdapter m_MonitorProperty;
        private IMonitorService m_MonitorService;
        private readonly TechOnlineService m_TechObjectOnlineService;
        /// <summary>
        /// When true, DisplayValue shows PropertyValue converted to an invariant string instead of
        /// the base display text.
        /// </summary>
        private readonly bool m_DisplayConvertedValue;

        #endregion //Memebers

        #region Ctor

        public SplMonitorProperty(string name, IMember member, Step7TypeConverter typeConverter, bool displayConvertedValue = false)
            : base(name, member, typeConverter)
        {
            m_DisplayConvertedValue = displayConvertedValue;
            // Looked up once and used for both reading the value and change subscription.
            m_MonitorProperty = member.GetPropertyContainer()["PlcLanguages.BlockInterface.MonitorValue"];
            m_TechObjectOnlineService = new TechOnlineService(Block);
        }

        #endregion //Ctor

        #region Overriden Methods

        public override string DisplayValue
        {
            get { return m_DisplayConvertedValue ? ConvertToInvariantString(PropertyValue) : base.DisplayValue; }
        }

        public override void SetValueWithoutCommand(object value)
        {
            throw new InvalidOperationException("MonitorProperty is read-only");
        }

        protected override void RegisterForChanges()
        {
            m_MonitorProperty.PropertyChanged += FirePropertyValueChange;
        }

        protected override void UnregisterForChanges()
        {
            m_MonitorProperty.PropertyChanged -= FirePropertyValueChange;
        }

        protected override string GetSplStringValue()
        {
            var value = m_MonitorProperty.PropertyValue;
            // A null monitor value reads as an empty string.
            return value == null ? string.Empty : value.ToString();
        }

        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        #endregion //Overriden Methods

        #region Methods

        protected IMonitorService MonitorService
        {
            get
            {
                // Fetched on first use and cached. A null result is not cached, so the lookup is
                // tried again on the next access.
                return m_MonitorService ?? (m_MonitorService = BlockInterfaceUtility.GetBlockInterfaceService<IMonitorService>(Block));
            }
        }

        #endregion //Methods

        #region ITfProperty

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Test case")]
        string ITfProperty.Name
        {
            get { return PropertyName; }
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Test case")]
        object ITfProperty.Value
        {
            get { return PropertyValue; }
            // Always throws, because SetValueWithoutCommand rejects every write.
            set { SetValueWithoutCommand(value); }
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Test case")]
        object ITfProperty.DefaultValue
        {
            get { return null; }
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Test case")]
        Type ITfProperty.Type
        {
            get { return PropertyType; }
        }

        public object TypedValue
        {
            get { return PropertyValue; }
        }

        event EventHandler<EventArgs> ITfProperty.ValueChanged
        {
            add
            {
                // The first ValueChanged subscriber starts listening to the monitor adapter, and
                // removing the last one stops it.
                if (m_ValueChanged == null)
                {
                    RegisterForChanges();
                }
                m_ValueChanged += value;
            }
            remove
            {
                m_ValueChanged -= value;
                if (m_ValueChanged == null)
                {
                    UnregisterForChanges();
                }
            }
        }

        #endregion //ITfProperty

        #region Callbacks

        private void FirePropertyValueChange(object sender, PropertyAdapterUpdateEventArgs e)
        {
            // PropertyChanged listeners get a plain update first, then ValueChanged listeners are
            // told.
            FirePropertyChange(null, new PropertyAdapterUpdateEventArgs(false, false));

            if (m_ValueChanged != null)
            {
                m_ValueChanged(this, System.EventArgs.Empty);
            }
        }

        #endregion //Callbacks

        #region Events

        private event EventHandler<EventArgs> m_ValueChanged;

        #endregion //Events

        #region IOnlineServiceProvider

        public bool IsOnline(ITypeDescriptorContext typdeDescriptorContext)
        {
            // Delegates to the online service, whatever type descriptor context is passed.
            return m_TechObjectOnlineService.IsOnline;
        }
        #endregion //IOnlineServiceProvider

        #region IDisposable

        public void Dispose()
        {
            // Releases the online service created in the constructor.
            m_TechObjectOnlineService.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
