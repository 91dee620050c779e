using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    ///<summary>
    /// <see cref="IPropertyAdapter"/>-Implementation for the validation and error text feature of S7 wizard.
    /// </summary>
    internal class WizardPropertyAdapterBase<T> : LanguageEditorSupport.NotifyBindingPropertyAdapter,
                                                              IWizardPropertyAdapterBase,
                                                              IValidationPropertyAdapter,
                                                              IPropertyValidateValue
    {
        #region Members

        private bool m_Browsable;

        private bool m_Enabled;

        private bool m_AlwaysCheckValue;

        private bool m_ReadOnly;

        private readonly Type m_Type;

        private readonly TypeConverter m_TypeConverter;
        private readonly IService m_Service;

        private IWizardOnlineService m_OnlineService;

        private bool m_FirstValidated;

        private event EventHandler<PropertyAdapterUpdateEventArgs> InternalPropertyChanged;
        #endregion

        #region PublicEvents
        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyValidated"/>
        /// </summary> 
        /// <note>Property will be read only from WiCSupport - was put in here to have an implementation.</note>
        public event EventHandler PropertyValidated
        {
            // The accessors are empty, so subscribers are dropped and this event never fires.
            add { }
            remove { }
        }
        #endregion

        #region Properties
        /// <summary>
        /// True if the adapter has changed
        /// </summary>
        public bool AdapterChanged { get; set; }

        /// <summary>
        /// Gets or sets the stored value which is used when no get or set handler is given.
        /// </summary>
        public object Value { get; set; }

        ///<summary>
        ///The cpu is online
        ///</summary>
        internal bool Online
        {
            // Online is recomputed on every read from the current online service. Without a
            // service it is always false.
            get { return (m_OnlineService != null && m_OnlineService.IsAnyTargetOnline); }
        }

        internal AdapterWizardGetHandler<T> GetHandler { get; set; }

        internal AdapterWizardSetHandler<T> SetHandler { get; set; }

        internal SecondLevelValidation SecondLevelValidation { get; set; }

        #endregion

        #region Constructors

        ///<summary>
        ///</summary>
        ///<param name="service"></param>
        ///<param name="propertyName"></param>
        ///<param name="type"></param>
        ///<param name="readOnly"></param>
        ///<param name="getHandler"></param>
        ///<param name="setHandler"></param>
        ///<param name="validation"></param>
        /// <param name="typeConverter">a optional type converter for the PropertyAdapter. Default will be the StringConverter.</param>
        internal WizardPropertyAdapterBase(IService service,
                                           string propertyName,
                                           Type type,
                                           bool readOnly = false,
                                           AdapterWizardGetHandler<T> getHandler = null,
                                           AdapterWizardSetHandler<T> setHandler = null,
                                           SecondLevelValidation validation = null,
                                           TypeConverter typeConverter = null)
        {
            m_Service = service;
            PropertyName = propertyName;
            m_Type = type;
            m_ReadOnly = readOnly;
            m_Browsable = true;
            m_Enabled = true;
            
            // if null set a default string converter
            m_TypeConverter = typeConverter ?? new StringConverter();

            GetHandler += getHandler;
            SetHandler += setHandler;
            // Each handler is combined with += onto an empty delegate, so a null argument leaves
            // the handler null and the stored-value path is used instead.
            SecondLevelValidation += validation;
        }

        #endregion

        #region Methods
        /// <summary>
        /// <see cref="M:IPropertyAdapter.Refresh"/>
        /// </summary> 
        public void Refresh(PropertyChangedReason changeReason = PropertyChangedReason.AllChanges, bool updateVisualProperties = false, IErrorInfo errorInfo = null)
        {
            var eventArgs = new PropertyAdapterUpdateEventArgs();
            // Nothing is raised while the property page has no environment caller.
            if (m_Service.PropertyPageSupport.EnvironmentCaller == null)
                return;

            eventArgs.PropertyChangedReason = changeReason;
            eventArgs.UpdateControlState = updateVisualProperties;
            eventArgs.ErrorInfo = errorInfo;
            OnPropertyChanged(eventArgs);
        }

        /// <summary>
        /// <see cref="M:IWizardOnlineService.SetOnlineService"/>
        /// </summary> 
        public void SetOnlineService(IWizardOnlineService onlineService)
        {
            // The online handler is only attached while PropertyChanged has subscribers. The old
            // service is detached first so that switching services never leaves a double
            // subscription.
            if (InternalPropertyChanged != null && m_OnlineService != null)
            {
                m_OnlineService.OnlineStateChanged -= OnlineServiceOnOnlineStateChanged;
            }

            m_OnlineService = onlineService;

            if (InternalPropertyChanged != null && m_OnlineService != null)
            {
                m_OnlineService.OnlineStateChanged += OnlineServiceOnOnlineStateChanged;
            }
        }

        /// <summary>
        /// Gets the read-only state of the adapter.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // An adapter set editable still reports read-only when any target is online or the
                // environment is read-only. ReadOnlyInternal holds only the stored flag.
                return m_ReadOnly || Online || m_Service.PropertyPageSupport.IsEnvironmentReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets whether this adapter is browsable
        /// </summary>
        public bool Browsable 
        {
            get { return m_Browsable; }
            set 
            {
                if (m_Browsable == value)
                    return;

                m_Browsable = value;
                var eventArgs = new PropertyAdapterUpdateEventArgs(PropertyChangedReason.PropertyValue, true, false);
                OnPropertyChanged(eventArgs);
            }
        }

        /// <summary>
        /// Gets or sets the enabled state
        /// </summary>
        public bool Enable
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;

                m_Enabled = value;
                var eventArgs = new PropertyAdapterUpdateEventArgs(PropertyChangedReason.PropertyValue, true, false);
                OnPropertyChanged(eventArgs);
            }
        }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyName"/>
        /// </summary> 
        public string PropertyName { get; protected set; }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyOwner"/>
        /// </summary> 
        public object PropertyOwner { get { return null; } }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyType"/>
        /// </summary> 
        public Type PropertyType { get { return m_Type; } }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyValue"/>
        /// </summary> 
        public virtual object PropertyValue
        {
            get
            {
                if (GetHandler != null)
                {
                    return GetHandler(this);
                }
                return Value;
            }
            set
            {
                if (SetHandler != null)
                {
                    // The value is cast to T. A value of another type throws here, while the
                    // stored-value path below accepts any object.
                    SetHandler(this, (T)value);
                }
                else
                {
                    Value = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the read-only state of the adapter.
        /// Its only for internal use of the adapters. The client
        /// of the adapters should only read this value.
        /// </summary>
        public bool ReadOnlyInternal
        {
            get { return m_ReadOnly; }
            set
            {
                if (m_ReadOnly == value)
                    return;

                m_ReadOnly = value;
                var eventArgs = new PropertyAdapterUpdateEventArgs(PropertyChangedReason.PropertyValue, true, false);
                OnPropertyChanged(eventArgs);
            }
        }

        public void SetValueWithoutCommand(object value)
        {
            // Without a set handler the value is discarded, not stored in Value.
            if (SetHandler != null)
            {
                SetHandler(this, (T)value);
            }
        }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.TypeConverter"/>
        /// </summary> 
        public TypeConverter TypeConverter { get { return m_TypeConverter; } }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.TypeEditor"/>
        /// </summary> 
        public virtual object TypeEditor { get { return null; } }

        /// <summary>
        /// <see cref="M:IPropertyAdapter.PropertyChanged"/>
        /// </summary> 
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                // The online and notify handlers are attached only when the first subscriber
                // arrives and detached when the last one leaves. This keeps an adapter with no
                // listeners out of the service's invocation lists.
                if (InternalPropertyChanged == null)
                {
                    if (m_OnlineService != null)
                    {
                        m_OnlineService.OnlineStateChanged += OnlineServiceOnOnlineStateChanged;
                    }

                    NotifyPropertyChanged += OnNotifyPropertyChanged;
                }
                InternalPropertyChanged += value;
            }
            remove
            {
                InternalPropertyChanged -= value;
                if (InternalPropertyChanged != null)
                    return;
                NotifyPropertyChanged -=OnNotifyPropertyChanged;

                if (m_OnlineService != null)
                {
                    m_OnlineService.OnlineStateChanged -= OnlineServiceOnOnlineStateChanged;
                }
            }
        }

        private void OnNotifyPropertyChanged(object sender, PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
        {
            if (InternalPropertyChanged != null)
                OnPropertyChanged(propertyAdapterUpdateEventArgs);
        }

        private void OnlineServiceOnOnlineStateChanged(object sender, EventArgs eventArgs)
        {
            // A change of online state can change ReadOnly, so the control state is refreshed
            // along with the value.
            var propertyAdapterUpdateEventArgs = new PropertyAdapterUpdateEventArgs(PropertyChangedReason.PropertyValue, true, true);
            OnPropertyChanged(propertyAdapterUpdateEventArgs);
        }

        internal void OnPropertyChanged(PropertyAdapterUpdateEventArgs e)
        {
            if (InternalPropertyChanged == null)
                return;

            if (e == null)
            {
                // A null argument is replaced by an Editor-reason update that leaves the control
                // state untouched.
                e = new PropertyAdapterUpdateEventArgs { PropertyChangedReason = PropertyChangedReason.Editor, UpdateControlState = false };
            }
            InternalPropertyChanged(this, e);
        }

        
        #endregion

        #region IWizardPropertyAdapterBase

        ///<summary>
        /// <see cref="M:IServiceProvider.GetService"/>
        ///</summary>
        ///<param name="serviceType"></param>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyAdapter))
            {
                return this;
            }

            // This Evvaza adapter does validation
            if (serviceType == typeof(IPropertyValidateValue)
                && SecondLevelValidation != null)
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// As soon as one adapter instance is validated we hand over this validation result to wizard
        /// </summary>
        public bool ValidateValue(object inputValue, IErrorInfo errorInfo = null)
        {
            // The result is cached in m_Valid, so IsValid reports this call's outcome without
            // validating again.
            m_FirstValidated = true;

            // If we have no method object to call. Then it is valid...
            if (SecondLevelValidation == null)
            {
                m_Valid = true;
                return true;
            }

            var valid = SecondLevelValidation(inputValue, errorInfo, this);
            m_Valid = valid;
            return valid;
        }
        #endregion

        #region IValidationPropertyAdapter

        public bool AlwaysCheckValue { get { return m_AlwaysCheckValue; } set { m_AlwaysCheckValue = value; } }
        /// <summary>
        /// Changed means only that the current value is not null. It does not compare against an
        /// earlier value.
        /// </summary>
        public bool Changed { get { return (PropertyValue != null); } }

        private bool m_Valid = true;
        public bool IsValid
        {
            get
            {
                if (m_FirstValidated)
                    return m_Valid;
                else
                {
                    var value = PropertyValue;
                    // The first read validates the current value once without error info. After
                    // that, IsValid returns the cached result until ValidateValue is called again.
                    m_Valid = ValidateValue(value, null, null, null);
                    m_FirstValidated = true;
                    return m_Valid;
                }
            }
        }

        private bool m_IgnoreValidation;

        public bool IgnoreValidation
        {
            get
            {
                return m_IgnoreValidation;
            }
            set
            {
                if (value)
                {
                    // Turning the flag on removes this property's entry from the service's
                    // validation states, so it no longer counts toward the result. Turning it off
                    // adds nothing back.
                    var tService = m_Service as ITService;

                    // Therefore remove validation state from result listing!
                    tService?.ValidationStates.Remove(PropertyName);
                }
                m_IgnoreValidation = value;
            }
        }

        #endregion

        #region IPropertyValidateValue
        /// <summary>
        /// Second level validation, will only be called if all first level validations are passed.
        /// </summary> 
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            if (errorInfo != null)
            {
                // Error info is reset before validating, so a stale error does not survive a pass.
                // Unlike the two-argument overload, this one leaves the cached validity unchanged.
                errorInfo.ErrorState = ErrorState.NoError;
                errorInfo.ErrorDescription = string.Empty;
            }

            // If we have no method object to call. Then it is valid...
            return SecondLevelValidation == null || SecondLevelValidation(inputValue, errorInfo, this);
        }
        #endregion
    }
}
