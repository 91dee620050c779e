namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using Siemens.Welrator.Tech.TmBase.Step7;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Base of the property adapters over one member of a block interface: the value is the
    /// member's text in S7 notation, converted to the property type by the member's type converter.
    /// Change notifications are registered with the subclass while anybody listens.
    /// </summary>
    internal abstract class AbstractSplProperty : IPropertyAdapter
    {
        private readonly string m_Name;
        private readonly Step7TypeConverter m_TypeConverter;
        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();
        private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

        protected AbstractSplProperty(string name, IMember member, Step7TypeConverter typeConverter)
        {
            m_Name = name;
            Member = member;
            m_TypeConverter = typeConverter;
        }

        /// <summary>
        /// The member of the block interface behind this property.
        /// </summary>
        protected IMember Member { get; }

        /// <summary>
        /// The block that owns the member.
        /// </summary>
        protected ICoreObject Block => Member.Block;

        /// <summary>
        /// The member's current value in S7 notation.
        /// </summary>
        protected abstract string GetSplStringValue();

        protected abstract void RegisterForChanges();

        protected abstract void UnregisterForChanges();

        public abstract void SetValueWithoutCommand(object value);

        /// <summary>
        /// The text shown for the value.
        /// </summary>
        public virtual string DisplayValue => GetSplStringValue();

        /// <summary>
        /// Adds a service that <see cref="GetService"/> hands out; one per service type.
        /// </summary>
        public void AddService(Type serviceType, object service)
        {
            m_Services.Add(serviceType, service);
        }

        public object GetService(Type serviceType)
        {
            object service;
            if (m_Services.TryGetValue(serviceType, out service))
            {
                return service;
            }
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        /// <summary>
        /// A value set through <see cref="PropertyValue"/> ends here.
        /// </summary>
        protected virtual void FireSetPropertyCommand(object value)
        {
            SetValueWithoutCommand(value);
        }

        protected void FirePropertyChange(object sender, PropertyAdapterUpdateEventArgs args)
        {
            m_PropertyChanged?.Invoke(sender ?? this, args);
        }

        /// <summary>
        /// The S7 text of a member converted to the given type; null when it does not convert.
        /// </summary>
        protected object ConvertTo(string value, Type type)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                return m_TypeConverter.ConvertTo(null, CultureInfo.InvariantCulture, value, type);
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException || exception is InvalidCastException || exception is TypeConversionException)
            {
                return null;
            }
        }

        protected string ConvertToInvariantString(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gives integer-looking input a real form: "5" becomes "5.0".
        /// </summary>
        protected static string ToRealNotation(string newValue)
        {
            float number;
            if (!newValue.Contains(".") && float.TryParse(newValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                newValue = number.ToString("g", CultureInfo.InvariantCulture);
                if (!newValue.Contains(".") && !newValue.Contains("e") && !newValue.Contains("E"))
                {
                    newValue += ".0";
                }
            }
            return newValue;
        }

        /// <summary>
        /// True for a literal given in a radix notation (16#, 8#, 2#), whose bits the member may
        /// show as a signed value of another text.
        /// </summary>
        protected static bool IsTwosComplement(string value)
        {
            return value != null && new[] { "16#", "8#", "2#" }.Any(prefix => value.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #region IPropertyAdapter

        public object PropertyValue
        {
            get { return ConvertTo(GetSplStringValue(), PropertyType) ?? GetSplStringValue(); }
            set { FireSetPropertyCommand(value); }
        }

        public TypeConverter TypeConverter => new TypedValueConverter(m_TypeConverter);

        public object TypeEditor => null;

        public virtual bool ReadOnly => false;

        public bool Browsable => true;

        public bool Enable => true;

        public string PropertyName => m_Name;

        public object PropertyOwner => Block;

        public Type PropertyType => m_TypeConverter.SystemType;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                if (m_PropertyChanged == null)
                {
                    RegisterForChanges();
                }
                m_PropertyChanged += value;
            }
            remove
            {
                m_PropertyChanged -= value;
                if (m_PropertyChanged == null)
                {
                    UnregisterForChanges();
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// The member's converter, taking a value that already has the wanted type as it is: only text
    /// in S7 notation needs converting.
    /// </summary>
    internal sealed class TypedValueConverter : TypeConverter
    {
        private readonly Step7TypeConverter m_Inner;

        public TypedValueConverter(Step7TypeConverter inner)
        {
            m_Inner = inner;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => m_Inner.CanConvertTo(context, destinationType);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => m_Inner.CanConvertFrom(context, sourceType);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType != typeof(string) && destinationType.IsInstanceOfType(value))
            {
                return value;
            }
            return m_Inner.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => m_Inner.ConvertFrom(context, culture, value);
    }
}
