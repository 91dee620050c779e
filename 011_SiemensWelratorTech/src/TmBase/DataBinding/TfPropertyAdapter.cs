/*
 * Exposes an IMyProp to the data-binding adapter contract, along with localization, tooltip,
 * online-state, initial-value and invalidation services. The constructor picks a type converter by
 * the kind of property: enum properties, scaled values, properties that are themselves converters,
 * and otherwise a nested string converter. Writes through PropertyValue go out as a
 * "Common.SetProperty" command on the command processor, and SetValueWithoutCommand writes
 * straight to the property. Changes on the property are relayed to subscribers as PropertyChanged.
 * The m_Lock flag, set while subscribers run, blocks nested notifications and command creation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.OnlineHelp;
using Siemens.Welrator.Tech.TechModules;
using Siemens.Welrator.Tech.TechModules.Common;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TmBase.DataBinding.TypeConversion;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.DataBinding
{
    internal class TfPropertyAdapter : IPropertyAdapter, IServiceProvider, IOnlineServiceProvider, IPropertyLocalization, 
                                       IToolTipServiceProvider, IInitialValue, IValueChangeObserver
    {
        private readonly IWorkingContext m_WorkingContext;
        private readonly Type m_ResourceType;
        private readonly string m_HelpFileName;
        private readonly IMyProp m_Prop;
        private readonly bool m_IsEnum;
        private IEnumPropertyData m_EnumData;
        /// <summary>
        /// True while PropertyChangedInternal handlers run. While it is set, FirePropertyChange
        /// does nothing and FireSetPropertyCommand returns early, so a handler that writes the
        /// value during a notification starts no command.
        /// </summary>
        private bool m_Lock;
        public TfPropertyAdapter(IMyProp prop, IWorkingContext workingContext, Type resourceType, string helpFileName)
        {
            m_Prop = prop;
            m_WorkingContext = workingContext;
            m_ResourceType = resourceType;
            m_HelpFileName = helpFileName;
            // Enum is tested before IScaledDisplayValue, so an enum property that is also scaled
            // gets the enum converter.
            m_IsEnum = m_Prop is IMyEnumProp;
            if (m_IsEnum)
            {
                TypeConverter = EnumPropertyTypeConverter.Instance;
            }
            else if (m_Prop is IScaledDisplayValue)
            {
                // The scale factor is read once, here at construction.
                var factor = ((IScaledDisplayValue) m_Prop).ScaleFactor;
                TypeConverter = new TypeConverterWithFactor<int>(factor);
            }
            else
            {
                // A property that is itself a TypeConverter converts its own values; otherwise
                // each adapter gets its own TfTypeConverter.
                TypeConverter = m_Prop as TypeConverter ?? new TfTypeConverter();
            }
            // TypeEditor stays null unless the property also implements IPropertyAdapter.
            var editor = m_Prop as IPropertyAdapter;
            if (editor != null)
            {
                TypeEditor = editor.TypeEditor;
            }
        }

        #region IServiceProvider Members

        /// <summary>
        /// Lookups run in a fixed order: the property's own service provider, then the property
        /// itself, then this adapter, then validators, enum data and unit text. The first non-null
        /// answer wins, and null comes back when nothing matches.
        /// </summary>
        public object GetService(Type serviceType)
        {
            var serviceProvider = m_Prop as IServiceProvider;
            var result = serviceProvider?.GetService(serviceType);
            if (result != null)
            {
                return result;
            }

            if (serviceType.IsInstanceOfType(m_Prop))
            {
                return m_Prop;
            }

            if (serviceType.IsInstanceOfType(this))
            {
                // Only a property with a positive HelpID gets this adapter as tooltip provider;
                // with HelpID 0 or below there is none.
                if (serviceType == typeof (IToolTipServiceProvider) && m_Prop.HelpID <= 0)
                {
                    return null;
                }
                return this;
            }

            // No validator is given while online. The enum check comes before the range check, so
            // a property that is both is validated as an enum. If neither applies, the later
            // checks also return null for this type.
            if (serviceType == typeof(IPropertyValidateValue))
            {
                if (IsOnline(null))
                {
                    return null;
                }
                if (m_Prop is IMyEnumProp)
                {
                    return new PropertyValidateValue(EnumPropertyValidation.ValidateValue);
                }
                if (m_Prop is IValueRangeData)
                {
                    return new PropertyValidateValue(RangeValidation.ValidateValue);
                }
            }

            if (serviceType == typeof(IEnumPropertyData) && m_IsEnum)
            {
                // Enum data is built on the first request and cached in m_EnumData. Each option's
                // text ID is resolved through the resource type. If ForceValidation fails, the raw
                // text ID is used as the name. An option with a Condition becomes a
                // DynamicEnumItem carrying the compiled condition.
                return m_EnumData ?? (m_EnumData =
                    new EnumPropertyData(((IMyEnumProp) m_Prop).Options.Select(option =>
                    {
                        var name = new MultiLanguageString(option.TextID, m_ResourceType);
                        if (!name.ForceValidation())
                        {
                            name = option.TextID;
                        }
                        if (option.Condition != null)
                        {
                            return new DynamicEnumItem(option.Value, name, option.Condition.Compile());
                        }
                        return new EnumItem(option.Value, name);
                    })));
            }

            if (serviceType == typeof(IUnitTextServiceProvider) && m_Prop.Unit != null)
            {
                // A null Unit means no unit service at all. An empty Unit gives empty text with no
                // resource lookup.
                return new UnitTextServiceProvider(m_Prop.Unit == String.Empty
                    ? (MultiLanguageString)String.Empty
                    : new MultiLanguageString(m_Prop.Unit, m_ResourceType));
            }
            return null;
        }

        /// <summary>
        /// This bypasses the command processor. If the value equals the current one, nothing is
        /// written and listeners only get a (false, false) update. Otherwise the value goes
        /// straight to the property, and this method raises no notification for it.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            if (Object.Equals(value, PropertyValue))
            {
                FirePropertyChange(new PropertyAdapterUpdateEventArgs(false, false));
            }
            else
            {
                m_Prop.SetValue(value);
            }
        }

        public object PropertyValue
        {
            get
            {
                return m_Prop.Value;
            }
            set
            {
                // If the property refuses the value, no command is sent and listeners get a (true,
                // false) update instead.
                if (m_Prop.CanSet(value))
                {
                    FireSetPropertyCommand(value);
                }
                else
                {
                    FirePropertyChange(new PropertyAdapterUpdateEventArgs(true, false));
                }
            }
        }

        public TypeConverter TypeConverter { get; }
        public object TypeEditor { get; }

        public bool ReadOnly
        {
            get
            {
                return m_Prop.ReadOnly;
            }
        }

        public bool Browsable
        {
            get
            {
                return m_Prop.Visible;
            }
        }

        public bool Enable
        {
            get
            {
                return m_Prop.Enable;
            }
        }

        public string PropertyName
        {
            get
            {
                return m_Prop.Name;
            }
        }

        public object PropertyOwner
        {
            get
            {
                // The owner is always reported as null.
                return null;
            }
        }

        public Type PropertyType
        {
            get
            {
                return m_Prop.Type;
            }
        }

            /// <summary>
            /// These are the adapter's subscribers. Their being non-null decides whether this
            /// adapter is hooked to m_Prop.Changed.
            /// </summary>
            private EventHandler<PropertyAdapterUpdateEventArgs> PropertyChangedInternal;

            #endregion 

            public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
            {
                add
                {
                    // Only the first subscriber attaches to the property's Changed event, and the
                    // removal path detaches it when the last one leaves.
                    if (PropertyChangedInternal == null)
                    {
                        m_Prop.Changed += TfPropertyOnChanged;
                    }
                    PropertyChangedInternal += value;
                }
                remove
                {
                    // With no subscribers there is nothing to remove or detach.
                    if (PropertyChangedInternal == null)
                    {
                        return;
                    }
                    PropertyChangedInternal -= value;
                    if (PropertyChangedInternal == null)
                    {
                        m_Prop.Changed -= TfPropertyOnChanged;
                    }
                }
            }

            /// <summary>
            /// Every Changed event on the property becomes a (true, false) update. m_Lock is held
            /// while subscribers run, so their own writes or notifications are suppressed.
            /// </summary>
            private void TfPropertyOnChanged(object sender, EventArgs eventArgs)
            {
                if (PropertyChangedInternal != null)
                {
                    m_Lock = true;
                    PropertyChangedInternal(this, new PropertyAdapterUpdateEventArgs(true, false));
                    m_Lock = false;
                }
            }

        private void FirePropertyChange(PropertyAdapterUpdateEventArgs args)
        {
            // A notification raised while another one is being dispatched is dropped, not queued.
            if (PropertyChangedInternal != null && !m_Lock)
            {
                m_Lock = true;

                PropertyChangedInternal(this, args);

                m_Lock = false;
            }
        }

        private void FireSetPropertyCommand(object value)
        {
            if (m_Lock)
            {
                return;
            }
            // The command processor is loaded by name from the working context. If it cannot be
            // loaded, the value is not written and no notification is raised.
            var commandprocessor = m_WorkingContext.LoadDlc<ICommandProcessor>("Siemens.Automation.CommonServices.CommandProcessor");
            if (commandprocessor != null)
            {
                // The command carries the new value and this adapter as arguments, and runs with a
                // SetPropertyExecutor as its target.
                var cmd = commandprocessor.CreateCommand("Common.SetProperty");
                cmd.Arguments.Add("NewValue", value);
                cmd.Arguments.Add("PropertyAdapter", this);
                cmd.CommandTarget = new SetPropertyExecutor();
                commandprocessor.Execute(cmd);
            }
        }

        #region IInitialValue Members

        public object InitialValue
        {
            get
            {
                return m_Prop.DefaultValue;
            }
        }

        #endregion

        #region IPropertyLocalization Members

        public MultiLanguageString GetAttributeName(ITypeDescriptorContext typeContext)
        {
            return CreateDisplayName();
        }

        /// <summary>
        /// The display name comes from the property's own localization if it has one, then from its
        /// Label resolved through the resource type, and finally from the plain property name.
        /// </summary>
        private MultiLanguageString CreateDisplayName()
        {
            var localization = m_Prop as IPropertyLocalization;
            if (localization != null)
            {
                return localization.GetAttributeName(null);
            }

            if (m_Prop.Label != null)
            {
                return new MultiLanguageString(m_Prop.Label, m_ResourceType);
            }

            return PropertyName;
        }

        #endregion

        #region IToolTipServiceProvider Members

        /// <summary>
        /// The tooltip text is the same as the display name.
        /// </summary>
        public MultiLanguageString MultiLanguageToolTipText
        {
            get
            {
                return CreateDisplayName();
            }
        }

        public MultiLanguageString MultiLanguageCascadedInfo
        {
            get
            {
                string text;
                using (var tipInfoProvider = TipInfoProviderFactory.Create())
                {
                    // The help topic ID joins the help file name and HelpID; for example, file
                    // "TmHelp" with HelpID 42 gives "oh-hlp:TmHelp/42".
                    var id = String.Format("oh-hlp:{0}/{1}", m_HelpFileName, m_Prop.HelpID);
                    Dictionary<string, Stream> imageStreams;
                    tipInfoProvider.Resolve(id, null, out text, out imageStreams);
                    // Reading MultiLanguageCascadedInfo also replaces ImageStreams, so
                    // ImageStreams only holds the images from the last resolve.
                    ImageStreams = imageStreams;
                }
                return new MultiLanguageString(text);
            }
        }

        public Dictionary<string, Stream> ImageStreams { get; private set; }
        public int ToolTipWidth { get { return 0; } }
        public ToolTipStyle Style   {
            // A property without a positive HelpID gets the simple tooltip style.
            get { return m_Prop.HelpID <= 0 ? ToolTipStyle.Simple : ToolTipStyle.Standard; }
        }

        #endregion

        #region IValueChangeObserver Members

        /// <summary>
        /// The invalidation is passed on to the property if it observes value changes. Listeners
        /// then get a (true, false) update, unless a notification is already running.
        /// </summary>
        public void Invalidate()
        {
            (m_Prop as IValueChangeObserver)?.Invalidate();
            FirePropertyChange(new PropertyAdapterUpdateEventArgs(true, false));
        }

        #endregion

        #region IOnlineServiceProvider Members

        public bool IsOnline(ITypeDescriptorContext typdeDescriptorContext)
        {
            // The type descriptor context is ignored; the state comes from the property alone.
            return m_Prop.IsOnline;
        }

        #endregion

        #region Private type

        #region Private type - TfTypeConverter

        /// <summary>
        /// Converts property values only to and from string and MultiLanguageString; for any other
        /// type it reports that it cannot convert.
        /// </summary>
        private class TfTypeConverter : TypeConverter
        {
            #region TypeConverter Members

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Conversion in both directions uses the same test: the type must be string or
                // MultiLanguageString.
                return CanConvertFrom(context, destinationType);
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return
                    sourceType == typeof (string) || sourceType == typeof (MultiLanguageString);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // A value that is already of the target type is returned unchanged, before the
                // context is touched.
                if (destinationType.IsInstanceOfType(value))
                {
                    return value;
                }

                // From here on the context must be a PETypeDescriptorContext. A null or different
                // context throws, even when the target is string.
                var adapter = ((PETypeDescriptorContext)context).PropertyAdapter;

                if (destinationType == typeof(string))
                {
                    if (value == null)
                    {
                        return null;
                    }
                    return value.ToString();
                }

                if (destinationType == typeof(MultiLanguageString))
                {
                    // The object == here compares references. The display value is swapped in only
                    // when value is the same object the adapter currently returns and the adapter
                    // offers IDisplayValue.
                    if (value == adapter.PropertyValue)
                    {
                        var dspValue = ((IServiceProvider)adapter).GetService(typeof(IDisplayValue)) as IDisplayValue;
                        if (dspValue != null)
                        {
                            value = dspValue.DisplayValue;
                        }
                    }
                    if (value != null)
                    {
                        return (MultiLanguageString)value.ToString();
                    }
                    return null;
                }
                // Any other target type gives null.
                return null;
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // Null stays null, and any other value becomes its ToString result.
                return value?.ToString();
            }

            #endregion
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Adapts a validation delegate to IPropertyValidateValue. ValidateValue passes its four
    /// arguments to the delegate and returns its result.
    /// </summary>
    internal class PropertyValidateValue : IPropertyValidateValue
    {
        private readonly Func<object, ITypeDescriptorContext, CultureInfo, IErrorInfo, bool> m_Validator;

        public PropertyValidateValue(Func<object, ITypeDescriptorContext, CultureInfo, IErrorInfo, bool> validator)
        {
            m_Validator = validator;
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            return m_Validator(inputValue, typeContext, cultureInfo, errorInfo);
        }
    }
}
