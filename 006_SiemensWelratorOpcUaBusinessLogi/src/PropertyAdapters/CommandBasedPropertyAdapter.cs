using JetBrains.Annotations;
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Resources; //lint !e1574 //justification 'type reference is used for retrieving the resources'

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    /// <summary>
    /// An <see cref="IPropertyAdapter" /> that supports a 'command back-end'.
    /// Property changes create undo/redo commands that can be discarded.
    /// </summary>
    internal class CommandBasedPropertyAdapter<T> : ICommandBasedPropertyAdapter<T>
    {
        /// <summary>
        /// The command helper routes commands by this id; GetIsResponsible matches it, so every
        /// adapter instance claims commands carrying it and relies on CommandTarget to pick the
        /// right one.
        /// </summary>
        private const string CommonPropertyAdapterCommandId = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonPropertyAdapterCommand";
        /// <summary>
        /// Argument key shared by the PropertyValue setter and ICommandTarget.Execute; both must
        /// use the same key or Execute reads no value.
        /// </summary>
        private const string PropertyValueKey = "Value";

        private readonly AdapterGetHandler<T> m_GetHandler;
        private readonly AdapterSetHandler<T> m_SetHandler;
        private readonly SecondLevelValidation m_SecondLevelValidation;
        private readonly ICommandHelper m_CommandHelper;
        private readonly MultiLanguageString m_UndoTextMultiLanguageString;
        private bool m_readOnly;
        private OpcUaTypeEditor m_TypeEditor;
        private IChangeable m_ChangeListener;

        /// <summary>
        ///     Creates a new instance.
        /// </summary>
        public CommandBasedPropertyAdapter([NotNull] String propertyAdapterName, AdapterGetHandler<T> getHandler, AdapterSetHandler<T> setHandler, [NotNull] ICommandHelper commandHelper, Type resources, TypeConverter typeConverter = null, bool readOnly = false, SecondLevelValidation validation = null, IChangeable notifier = null, OpcUaTypeEditor typeEditor = null)
        {
            if (propertyAdapterName == null)
                throw new ArgumentNullException(nameof(propertyAdapterName));

            if (commandHelper == null)
                throw new ArgumentNullException(nameof(commandHelper));

            PropertyName = propertyAdapterName;
            m_CommandHelper = commandHelper;
            TypeConverter = typeConverter;
            m_TypeEditor = typeEditor;
            m_readOnly = readOnly;
            m_GetHandler = getHandler;
            m_SetHandler = setHandler;
            m_SecondLevelValidation = validation;
            m_ChangeListener = notifier;
            // The undo text is looked up under "Undo_" plus the property name, so the resources
            // type must hold an entry of that form.
            m_UndoTextMultiLanguageString = new MultiLanguageString($"Undo_{propertyAdapterName}", resources);

        }

        #region IServiceProvider Members

        /// <summary>
        ///     Returns this adapter for <see cref="IPropertyAdapter" />, and for <see cref="IPropertyValidateValue" />
        ///     if a second level validation is set.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyAdapter))
                return this;

            if (serviceType == typeof(IPropertyValidateValue) && m_SecondLevelValidation != null)
                return this;

            return null;
        }

        #endregion

        #region ICommandBasedPropertyAdapter Members

        /// <summary>Sets the value without changing the undo stack.</summary>
        /// <param name="value">New value to set.</param>
        public void SetValueWithoutCommand(object value)
        {
            // The cast throws InvalidCastException when value is not a T; a null value is accepted
            // only when T allows null.
            m_SetHandler(this, (T)value);
        }

        #endregion

        #region IPropertyAdapter Members

        public object TypeEditor => m_TypeEditor;

        public bool ReadOnly => m_readOnly;

        public bool Browsable => true;

        public bool Enable => true;
        /// <summary>
        ///     Forwards to the 'get' callback.
        /// </summary>
        public object PropertyValue
        {
            get
            {
                return m_GetHandler(this);
            }
            set
            {
                // create a command chain
                var command = m_CommandHelper.CreateCommand(CommonPropertyAdapterCommandId);
                // The value travels inside the command so that Execute, and a later redo, apply it
                // through SetValueWithoutCommand.
                command.Arguments.Add(PropertyValueKey, value);
                command.CommandTarget = this;

                m_CommandHelper.Execute(command);
                // Subscribers are told after Execute returns, including when the target reported
                // NotExecuted.
                OnPropertyChanged(PropertyName, new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        /// <summary>
        ///     Type converter that can be used by the property browser to edit this property.
        ///     Returns the value passed in the constructor.
        /// </summary>
        public TypeConverter TypeConverter { get; }

        /// <summary>
        ///     Name of the property.
        /// </summary>
        public string PropertyName { get; }

        /// <summary>
        ///     Returns null.
        /// </summary>
        public object PropertyOwner => null;

        /// <summary>
        ///     Type of the returned <see cref="PropertyValue" />.
        /// </summary>
        public Type PropertyType => typeof(T);

        /// <summary>
        ///     <see cref="IChangeable.Register" /> this PropertyAdapter if this is the first handler added to the <see cref="PropertyChanged" /> event.
        /// </summary> 
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                // Registration with the change listener happens only on the first subscriber, so
                // repeated subscriptions register once.
                if (m_PropertyChanged == null)
                    m_ChangeListener?.Register(PropertyName, this);

                m_PropertyChanged += value;
            }

            remove
            {
                m_PropertyChanged -= value;
                // Deregisters once the last subscriber leaves, keeping the listener registration
                // tied to whether anyone listens.
                if (m_PropertyChanged == null)
                    m_ChangeListener?.Deregister(PropertyName, this);
            }
        }

        private event EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName, PropertyAdapterUpdateEventArgs args)
        {
            m_PropertyChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Second Level validation. Will be performed in the value editor in property grid.
        /// </summary>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // second level validation is optional
            return m_SecondLevelValidation == null || m_SecondLevelValidation(inputValue, errorInfo, this);
        }
        #endregion
        #region ICommandTarget Members

        bool ICommandTarget.IsResponsible(ICommand command)
        {
            return GetIsResponsible(command);
        }

        bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUI)
        {
            if (!GetIsResponsible(command)) return false;
            updateUI.Enabled = GetIsEnabled(command);
            return true;
        }

        CommandResult ICommandTarget.Execute(ICommand command)
        {
            if (!GetIsResponsible(command)) 
                return new CommandResult(CommandReturnCodes.NotExecuted);

            // Always enabled at present, since GetIsEnabled returns true.
            if (!GetIsEnabled(command)) return new CommandResult(CommandReturnCodes.NotExecuted);

            // get new value
            object value = command.Arguments[PropertyValueKey];

            // set value
            SetValueWithoutCommand(value);

            return new CommandResult(CommandReturnCodes.Success);
        }


        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.Default;
        }

        string ICommandTarget.CreateMacro(ICommand command)
        {
            return null;
        }

        void ICommandTarget.GetDescription(ICommand command, out MultiLanguageString simpleDescription,
            out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // All three descriptions share the same undo text.
            simpleDescription = detailedDescription = tooltipText = m_UndoTextMultiLanguageString ?? string.Empty;
        }

        #endregion

        #region Private Members

        private bool GetIsResponsible([NotNull] ICommand command)
        {
            return CommonPropertyAdapterCommandId.Equals(command.CommandID);
        }

        private static bool GetIsEnabled([NotNull] ICommand command)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Forwards a value change to the subscribers of <see cref="PropertyChanged" />.
        /// </summary>
        public void OnValueChanged(string name, PropertyAdapterUpdateEventArgs args)
        {
            OnPropertyChanged(name, args);
        }

        /// <summary>
        /// Sets a new reference to a object that can own OPC changeable properties.
        /// <param name="changeable">The interface to a hosting object.</param>
        /// </summary>
        public void SetChangeable(IChangeable changeable)
        {
            // Registration moves only when the listener really changes and someone is subscribed;
            // otherwise the add accessor registers later on the first subscriber.
            if (m_ChangeListener != changeable && m_PropertyChanged != null)
            {
                m_ChangeListener?.Deregister(PropertyName, this);
                changeable?.Register(PropertyName,this);
            }
            m_ChangeListener = changeable;
        }
    }

}
