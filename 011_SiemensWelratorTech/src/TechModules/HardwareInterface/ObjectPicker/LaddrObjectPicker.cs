namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.FrameApplication.ObjectPicker;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.ObjectFrame.Extensions;
	using Siemens.Automation.ObjectFrame.Notification;
	using Siemens.Welrator.HwConfiguration.Basics.Basics;
	using Siemens.Welrator.HwConfiguration.Model;
	using Siemens.Welrator.Tech.TechModules.Common;
	using Siemens.Welrator.Tech.TechModules.DataBinding;
	using Siemens.Welrator.Tech.TechModules.HSC1500;
	using Siemens.Welrator.Tech.TechModules.Resources;
	using Siemens.Welrator.Tech.TmBase.Utilities;

	/// <summary>
	/// Represents the PropertyAdapter for a LaddrObjectPicker
	/// </summary>
	internal class LaddrObjectPicker : TypeConverter, IPropertyAdapter, IServiceProvider, IPromptTextServiceProvider, IErrorInfo, IDisposable, IPropertyValidateValue
	{
		/// <summary>
		/// Adapter to edit the TO's address
		/// </summary>
		private readonly IPropertyAdapter m_TOAddressAdapter = null;

		/// <summary>
		/// Adapter providing ObjectPicker functionality
		/// </summary>
		private readonly ObjectPickerPropertyAdapter m_ObjectPickerAdapter = null;

		/// <summary>
		/// Gets the HW module to which the TO address is belonging.
		/// </summary>
		private IConfigBase m_HWModule = null;

		/// <summary>
		/// Config object of the CPU the TO belongs to.
		/// </summary>
		private readonly IConfigBase m_CpuConfigObject = null;

		/// <summary>
		/// Filter for the distributed I/O
		/// </summary>
		private readonly IBrowsingFilter m_Filter;

		/// <summary>
		/// Forwards the value changed event
		/// </summary>
		private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChangedInternal;

		/// <summary>
		/// HW-notification service.
		/// </summary>
		private readonly INotificationService m_NotificationService = null;

		/// <summary>
		/// Identification of notification.
		/// </summary>
		private NotificationId m_NotificationId;

		/// <summary>
		/// HW module that contains module with driver is available.
		/// </summary>
		private bool IsHardwareAvailable
		{
			get
			{
				return m_HWModule != null;
			}
		}

		/// <summary>
		/// the selected hardware module is an HSC module
		/// </summary>
		private bool IsSelectedHardwareApplicable
		{
			get
			{
				// Throws a NullReferenceException when no module is resolved, so callers must
				// check IsHardwareAvailable first; ErrorState and ErrorDescription do this through
				// short-circuit evaluation.
				return this.IsHardwareApplicable(m_HWModule.CoreObject as IBrowsable);
			}
		}

		/// <summary>
		/// Returns whether browsable is an applicable hardware module
		/// </summary>
		/// <param name="browsable"></param>
		/// <returns></returns>
		private bool IsHardwareApplicable(IBrowsable browsable)
		{
			// The filter comes from the picker context's list filter, so the same rule decides
			// both which modules the picker lists and whether the current choice fits.
			return m_Filter.MatchesFilter(browsable);
		}

		/// <summary>
		/// returns whether there are subscribers to the PropertyChanged event
		/// </summary>
		private bool HavePropertyChangedObservers
		{
			get
			{
				return m_PropertyChangedInternal != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the project is online
		/// </summary>
		public bool IsOnline
		{
			get
			{
				if (m_TOAddressAdapter == null)
				{
					return false;
				}
				IOnlineServiceProvider onlineService = m_TOAddressAdapter.GetService(typeof(IOnlineServiceProvider)) as IOnlineServiceProvider;
				// Passes null to ask about the project as a whole rather than about one object. A
				// missing online service counts as offline.
				return onlineService != null && onlineService.IsOnline(null);
			}
		}

		/// <summary>
		/// Gets the property value as string.
		/// </summary>
		public string ValueAsString
		{
			get
			{
				if (this.PropertyValue != null)
				{
					// Wraps the converted name in single quotes, e.g. 'Station.Rack.Module', and
					// yields an empty string when no value is set.
					return "'" + (ConvertTo(null, CultureInfo.CurrentUICulture, this.PropertyValue, typeof(string)) as string) + "'";
				}
				return "";
			}
		}

		/// <summary>
		/// Collects all hardware objects (module or technology object) which are possibly involved in
		/// the name of the module.
		/// </summary>
		private List<IConfigBase> m_NameRelevantObjects = new List<IConfigBase>();

		/// <summary>
		/// Initializes a new instance of <see cref="LaddrObjectPicker"/> class.
		/// </summary>
		/// <param name="name">
		/// Name of the property to edit
		/// </param>
		/// <param name="objectPickerContext">
		/// Object which determines which objects can be browsed
		/// </param>
		/// <param name="coreObject">
		/// CoreObject of the object whose member is to be wired
		/// </param>
		/// <param name="toAddressAdapter">
		/// Adapter to edit the TO's address
		/// </param>
		public LaddrObjectPicker(string name, IObjectPickerContext objectPickerContext, ICoreObject coreObject, IPropertyAdapter toAddressAdapter)
		{
			// PropertyOwner is assigned first because the later steps read the core object and may
			// raise events that query the owner.
			this.PropertyOwner = coreObject;
			// create and remember adapter for Picker access
			m_ObjectPickerAdapter = new ObjectPickerPropertyAdapter(name, objectPickerContext, new ServiceProvider<IInitialValue>(new InitialValueService(null)));

			m_TOAddressAdapter = toAddressAdapter;

			// Get config base object
			m_CpuConfigObject = EvvazaHelper.GetConfigObject(coreObject.GetTarget());

			// notification service
			m_NotificationService = ((IServiceProvider)coreObject.Persistence).GetService(typeof(INotificationService)) as INotificationService;

			m_Filter = objectPickerContext.ListFilter;

			// Subscriptions must be in place before the first lookup. Otherwise a change arriving
			// between the two steps would be missed.
			RegisterForChanges();
			UpdateHWModuleAndPickerValue();
		}

		/// <summary>
		/// Returns the ObjectPickerPropertyAdpter child service of the wrapped ObjectPickerPropertyAdapter 
		/// </summary>
		/// <param name="serviceType">
		/// Type of the service
		/// </param>
		/// <returns>
		/// Instance implementing the service
		/// </returns>
		public object GetService(Type serviceType)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException("serviceType");
			}

			// Look in our instances first.
			object service = !serviceType.IsInstanceOfType(this) ? this.m_ObjectPickerAdapter.GetService(serviceType) : this;
			return service ?? this.m_TOAddressAdapter?.GetService(serviceType);
		}

		/// <summary>
		/// Sets a value, which is displayed as property value, without using the command service
		/// </summary>
		/// <param name="value">
		/// The value to set
		/// </param>
		public void SetValueWithoutCommand(object value)
		{
			IBrowsable browsable;
			// Returns early so that picking the module already shown does not write the address
			// again.
			if (this.IsNewValueEqualToCurrentValue(value, out browsable))
			{
				// Nothing to do, new and old are the same object.
				return;
			}

			// If the choice yields no address, an empty string is written instead of 0, so the
			// address is cleared rather than set to address 0.
			uint address = 0;
			IConfigBase configObject;
			bool hasAddress = browsable != null &&
				EvvazaHelper.TryGetConfigBase(browsable, out configObject) &&
				EvvazaHelper.TryGetLaddr(configObject, out address);

			// Only the address adapter is written here. The picker value follows later through
			// TOAddressChanged, which calls UpdateHWModuleAndPickerValue.
			this.m_TOAddressAdapter.SetValueWithoutCommand(hasAddress ? (object)address : string.Empty);
		}

		/// <summary>
		/// Compares the new choice with the picker's current value. The out parameter receives the
		/// chosen value unwrapped to its IBrowsable, or null.
		/// </summary>
		protected bool IsNewValueEqualToCurrentValue(object value, out IBrowsable newValue)
		{
			object oldValue = this.m_ObjectPickerAdapter.PropertyValue;

			// with the 20071018 SP1 build, the property value was ConfigObject, returning now CoreObject...
			if (oldValue is ICoreObject)
			{
				// Normalises a core object to its config object so it can be compared by reference
				// with the new browsable.
				oldValue = EvvazaHelper.GetConfigObject(oldValue as ICoreObject);
			}

			// New value can be the IBrowsable or Submodule, if the config object is in a submodule context.
			// This is due both the TypeConverter an the property adapter contracts.
			newValue = (value as Submodule)?.Browsable ?? value as IBrowsable;

			// CoreObject is wrapped in a Submodule
			return newValue == oldValue;
		}

		/// <summary>
		/// Gets or sets the property value.
		/// </summary>
		/// <value>
		/// Property value.
		/// </value>
		public object PropertyValue
		{
			get
			{
				return this.m_ObjectPickerAdapter.PropertyValue;
			}
			set
			{
				// This is an internal expression: should never be called from outside.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets the TypeConverter associated with the property.
		/// <para>
		/// May be null, if property adapter has no TypeConverter.
		/// <remarks>
		/// Also, the returned instance can support <c>IPropertyContainer</c>, 
		/// if the <c>TypeConverter</c> is able to provide child adapters.
		/// </remarks>
		/// </para>
		/// </summary>
		/// <value>
		/// A type converter.
		/// </value>
		public TypeConverter TypeConverter
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets the TypeEditor associated with the property.
		/// <para>
		/// May be null, if property adapter has no TypeEditor. UITypeEditor or IObjectAttributeAdapter
		/// are possible types for this instance.
		/// </para>
		/// </summary>
		/// <value>
		/// A type editor.
		/// </value>
		public object TypeEditor
		{
			get
			{
				return this.m_ObjectPickerAdapter.TypeEditor;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this property is read-only.
		/// </summary>
		/// <value>
		/// True, if property is read-only, false otherwise.
		/// </value>
		public bool ReadOnly
		{
			get
			{
				return null == m_TOAddressAdapter || this.m_TOAddressAdapter.ReadOnly;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this property is visible.
		/// </summary>
		/// <value>
		/// True, if the target property can be viewed in a <c>PropertyGrid</c>; otherwise, false
		/// </value>
		public bool Browsable
		{
			get
			{
				return this.m_ObjectPickerAdapter.Browsable;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current property can receive focus and allow the user to change its value.
		/// </summary>
		/// <value>
		/// True, if property can receive focus and change, false otherwise.
		/// </value>
		public bool Enable
		{
			get
			{
				return this.m_ObjectPickerAdapter.Enable;
			}
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <value>
		/// Name of the property.
		/// </value>
		public string PropertyName
		{
			get
			{
				return this.m_ObjectPickerAdapter.PropertyName;
			}
		}

		/// <summary>
		/// Gets the property owner. 
		/// <para>
		/// Normally, this is the core object which references the target.
		/// </para>
		/// </summary>
		/// <value>
		/// The property owner.
		/// </value>
		public object PropertyOwner
		{
			get;
		}

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		/// <value>
		/// Type of the property.
		/// </value>
		public Type PropertyType
		{
			get
			{
				return this.m_ObjectPickerAdapter.PropertyType;
			}
		}

		/// <summary>
		/// Event that occurs whenever the property adapter's value changes.
		/// </summary>
		public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
		{
			add
			{
				// Name-change registration is done lazily: only for the first subscriber, and only
				// while a module is resolved. This keeps unobserved pickers from holding handlers
				// on config objects.
				if (!HavePropertyChangedObservers && m_HWModule != null)
				{
					RegisterForNameChanged(m_HWModule);
				}

				m_PropertyChangedInternal += value;
			}
			remove
			{
				m_PropertyChangedInternal -= value;

				// The last subscriber leaving releases every name-change handler.
				if (!HavePropertyChangedObservers && m_HWModule != null)
				{
					UnregisterForNameChanged();
				}
			}
		}

		/// <summary>
		/// Determines if this converter can convert an object of the native type of the converter (<c>IBrowsable</c>) to the given destination type
		/// </summary>
		/// <param name="context">
		/// An <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="destinationType">
		/// A <see cref="Type"/> that specifies the type you wish to convert to.
		/// </param>
		/// <returns>
		/// True, if the converter can do that
		/// </returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Determines if this converter can convert from a given type to the native type of the converter (<c>IBrowsable</c>)
		/// </summary>
		/// <param name="context">
		/// An <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="sourceType">
		/// A <see cref="Type"/> that specifies the type you wish to convert from.
		/// </param>
		/// <returns>
		/// True, if the converter can do that
		/// </returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Any type that implements IBrowsable is accepted directly. All other types are left
			// to the wrapped converter.
			return sourceType.GetInterfaces().Contains(typeof(IBrowsable))
				   || this.m_ObjectPickerAdapter.TypeConverter.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts the given value to the native type of the converter which, in the future, should be <c>IBrowsable</c> and not <c>ICoreObject</c>
		/// </summary>
		/// <param name="context">
		/// An <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="culture">
		/// The <see cref="CultureInfo"/> to use as the current culture.
		/// </param>
		/// <param name="value">
		/// The <see cref="object"/> to convert.
		/// </param>
		/// <returns>
		/// An ICoreObject representing the converted value.
		/// </returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value as IBrowsable;
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">
		/// An <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="culture">
		/// The <see cref="CultureInfo"/> to use as the current culture.
		/// </param>
		/// <param name="value">
		/// The <see cref="object"/> to convert.
		/// </param>
		/// <param name="destinationType">
		/// The <see cref="Type"/> to convert the value parameter to.
		/// </param>
		/// <returns>
		/// The converted value.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != typeof(string))
			{
				return this.m_ObjectPickerAdapter.TypeConverter.ConvertTo(context, culture, value, destinationType);
			}

			IConfigBase configObject;
			if (!EvvazaHelper.TryGetConfigBase(value as IBrowsable, out configObject))
			{
				return string.Empty;
			}

			// Builds the display name from the head module, the parent device and the module,
			// dropping duplicates. For example, head "PLC_1", device "PLC_1" and module "HSC_1"
			// give "PLC_1.HSC_1".
			return (from item in GetNameRelevantConfigObjects(configObject)
					select item.CoreObject.GetName()).Distinct().Concatenate(".");
		}

		/// <summary>
		/// Returns a collection of properties.
		/// </summary>
		/// <param name="context">A type descriptor through which to retrieve information about the properties.</param>
		/// <param name="value">The Object to get the properties of.</param>
		/// <param name="attributes">An <c>Attribute</c> to use as a filter. This may be null, in which case no filter is used.</param>
		/// <returns>
		/// A <c>PropertyDescriptorCollection</c> with the properties that are exposed for this data type, or null if there are no properties.
		/// </returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.GetProperties(context, value, attributes);
		}

		/// <summary>
		/// Returns whether the converter supports children properties.
		/// </summary>
		/// <param name="context">
		/// A type descriptor through which to retrieve information about the properties.
		/// </param>
		/// <returns>
		/// True, if GetProperties can deliver something
		/// </returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.GetPropertiesSupported(context);
		}

		/// <summary>
		/// Returns a collection of standard values delivered by this type converter.
		/// </summary>
		/// <param name="context">
		/// A type descriptor through which to retrieve information about the properties.
		/// </param>
		/// <returns>
		/// A <c>StandardValueCollection</c> of standard values.
		/// </returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.GetStandardValues(context);
		}

		/// <summary>
		/// Gets a value indicating whether the object in the list returned from GetStandardValues is exclusive, and no extra values can be specified.
		/// </summary>
		/// <param name="context">
		/// A type descriptor through which to retrieve information about the properties.
		/// </param>
		/// <returns>
		/// True, if property adapter supports standard values only, false otherwise.
		/// <para>This is normally false.</para>
		/// </returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.GetStandardValuesSupported(context);
		}

		/// <summary>
		/// Gets a value indicating whether the list of standard values returned is the complete set of values.
		/// </summary>
		/// <param name="context">
		/// A type descriptor through which to retrieve information about the properties.
		/// </param>
		/// <returns>
		/// True, if set of values is complete.
		/// </returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.GetStandardValuesExclusive(context);
		}

		/// <summary>
		/// Returns whether the specified value is a valid value for this converters type.
		/// </summary>
		/// <param name="context">A type descriptor through which to retrieve information about the properties.</param>
		/// <param name="value">The value to check for validity.</param>
		/// <returns>True, if the value is valid.</returns>
		public override bool IsValid(ITypeDescriptorContext context, object value)
		{
			return this.m_ObjectPickerAdapter.TypeConverter.IsValid(context, value);
		}

		/// <summary>
		/// Returns whether changing a value on this object requires a call to CreateInstance to create a new value.
		/// </summary>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		/// <summary>
		/// Determines whether the property adapter is able to deliver prompt text.
		/// </summary>
		/// <param name="typdeDescriptorContext">
		/// Used to get Type Description Context.
		/// </param>
		/// <returns>
		/// True, if property value is <code>null</code> and <code>ReadOnly == false</code>.
		/// </returns>
		public bool IsPromptText(ITypeDescriptorContext typdeDescriptorContext)
		{
			// The prompt is shown only when the field is empty and still editable.
			return this.PropertyValue == null && !this.ReadOnly;
		}

		/// <summary>
		/// Gets the prompt text used if no value is assigned to the property value.
		/// </summary>
		/// <param name="typdeDescriptorContext">
		/// Used to get Type Description Context.
		/// </param>
		/// <param name="cultureInfo">
		/// Gets Culture Info.
		/// </param>
		/// <returns>A string representation of the related property from the <see cref="CommonResource"/> resource file.</returns>
		public object GetPromptText(ITypeDescriptorContext typdeDescriptorContext, CultureInfo cultureInfo)
		{
			return new MultiLanguageString("PromptText_Select_Hardware", typeof(CommonResource));
		}

		/// <summary>
		/// Gets the error state of the technology module to use based on whether an applicable HW module is available, or not.
		/// </summary>
		/// <value>
		/// <see cref="ErrorState.Error"/> if no applicable HW module is selected while offline, <see cref="ErrorState.NoError"/> otherwise.
		/// </value>
		public ErrorState ErrorState
		{
			get
			{
				// Missing or unsuitable hardware is reported only while offline. Online, the state
				// is always NoError.
				if (!this.IsHardwareAvailable || !this.IsSelectedHardwareApplicable)
				{
					if (!this.IsOnline)
					{
						return ErrorState.Error;
					}
				}
				return ErrorState.NoError;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets the description of the error for this property.
		/// </summary>
		/// <value>
		/// The description of the error.
		/// </value>
		public string ErrorDescription
		{
			get
			{
				if (!this.IsHardwareAvailable)
				{
					return new MultiLanguageString("PromptText_Select_Hardware", typeof(CommonResource)).ToString();
				}

				if (!this.IsSelectedHardwareApplicable)
				{
					return new MultiLanguageString("Text_Inapplicable_Hardware_Selected", typeof(CommonResource)).ToString();
				}

				return string.Empty;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Unregisters from TO address and HW changes.
		/// </summary>
		public void Dispose()
		{
			UnregisterForChanges();
		}

		/// <summary>
		/// Must be called for each control which is not contained in the dialog.
		/// The dialog just calls validate on the property adapter interface.
		/// </summary>
		/// <param name="inputValue">
		/// the object with whom the validation has to be performed
		/// </param>
		/// <param name="typeContext">
		/// this type context
		/// </param>
		/// <param name="cultureInfo">
		/// the culture info
		/// </param>
		/// <param name="errorInfo">
		/// the adapter's error info
		/// </param>
		/// <returns>
		/// not used anymore
		/// </returns>
		public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
		{
			// While online, every value is accepted and errorInfo is left unchanged. The null
			// check on errorInfo is therefore only reached offline.
			if (this.IsOnline)
			{
				return true;
			}

			if (errorInfo == null)
			{
				throw new ArgumentNullException("errorInfo");
			}

			IBrowsable iBrowsableHWModule = inputValue as IBrowsable;
			if (iBrowsableHWModule == null)
			{
				errorInfo.SetError("PromptText_Select_Hardware", Array.Empty<object>());
			}
			else if (!this.IsHardwareApplicable(iBrowsableHWModule))
			{
				errorInfo.SetError("Text_Inapplicable_Hardware_Selected", Array.Empty<object>());
			}
			else
			{
				errorInfo.SetState(null, ErrorState.NoError, Array.Empty<object>());
			}

			//// Always accept values
			return true;
		}

		/// <summary>
		/// Occurs when TO address changes.
		/// </summary>
		/// <param name="sender">
		/// TO address editor.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void TOAddressChanged(object sender, PropertyAdapterUpdateEventArgs e)
		{
			// Updates that only concern control state do not change the address, so no lookup is
			// needed.
			if (e.UpdateControlStateExclusive)
			{
				return;
			}

			if (this.UpdateHWModuleAndPickerValue())
			{
				this.FirePropertyChanged(e);
			}
		}

		/// <summary>
		/// Handles hw notifications.
		/// </summary>
		/// <param name="notificationType">
		/// Type of notification.
		/// </param>
		/// <param name="modelChangeTypes">
		/// Model change type.
		/// </param>
		/// <param name="modelChanges">
		/// Change description.
		/// </param>
		private void OnHwConfigurationChanged(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
		{
			// no need to distribute this notification
			if ((modelChangeTypes == ModelChangeTypes.New && m_HWModule != null)
				|| (modelChangeTypes == ModelChangeTypes.Deletion && m_HWModule == null))
			{
				return;
			}

			if (this.UpdateHWModuleAndPickerValue())
			{
				// The event args passed here are the same ones used for a name change.
				this.FirePropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
			}
		}

		/// <summary>
		/// Occurs when the name of a name-relevant object changes.
		/// </summary>
		/// <param name="sender">Message sender.</param>
		/// <param name="e">Config object.</param>
		private void HWModuleNameChanged(object sender, ConfigObjectEventArgs e)
		{
			this.FirePropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
		}

		/// <summary>
		/// Fires the property changed.
		/// </summary>
		/// <param name="e">
		/// The event args which contain the property and the new value.
		/// </param>
		private void FirePropertyChanged(PropertyAdapterUpdateEventArgs e)
		{
			if (this.m_PropertyChangedInternal != null)
			{
				// The delegate is read twice. A subscriber removed by another thread in between
				// could make the second read null.
				this.m_PropertyChangedInternal(this, e);
			}
		}

		/// <summary>
		/// Registers for TO address changed and in online also for HW changed.
		/// </summary>
		private void RegisterForChanges()
		{
			m_TOAddressAdapter.PropertyChanged += TOAddressChanged;
			SubscribeForEvvazaChanges();
		}

		/// <summary>
		/// Unregisters for TO address changed and in online also for HW changed.
		/// </summary>
		private void UnregisterForChanges()
		{
			m_TOAddressAdapter.PropertyChanged -= this.TOAddressChanged;
			UnsubscribeForEvvazaChanges();
		}

		/// <summary>
		/// Gets the next name-relevant config objects.
		/// </summary>
		/// <param name="hwModule">
		/// The HW module.
		/// </param>
		/// <returns>
		/// An enumeration of name-relevant config objects.
		/// </returns>
		private static IEnumerable<IConfigBase> GetNameRelevantConfigObjects(IConfigBase hwModule)
		{
			// Only the first head module returned contributes to the name.
			IEvvazaCoreObjectCollection headModulesOfDeviceItem = hwModule.EvvazaBasicsFacade.LinkNavigator.GetObjects(hwModule.CoreObject, "LinkNavigator", "GetHeadModulesOfDeviceItem");
			if (headModulesOfDeviceItem != null
				&& headModulesOfDeviceItem.Count > 0)
			{
				// The order of the yields sets the name order: head module, then device, then
				// module.
				yield return hwModule.EvvazaBasicsFacade.GetConfigObject(headModulesOfDeviceItem[0]);
			}

			IConfigBase hwDevice = hwModule.LinkAccess.ParentObject;
			if (hwDevice != null)
			{
				yield return hwDevice;
			}

			yield return hwModule;
		}

		/// <summary>
		/// Registers for the name changed of the SW modules name.
		/// </summary>
		/// <param name="hwModule">
		/// The HW module.
		/// </param>
		private void RegisterForNameChanged(IConfigBase hwModule)
		{
			// AddRange appends, so UnregisterForNameChanged must run first. Otherwise handlers are
			// registered twice.
			this.m_NameRelevantObjects.AddRange(GetNameRelevantConfigObjects(hwModule));

			foreach (IConfigBase configObject in this.m_NameRelevantObjects)
			{
				configObject.Events.RegisterAttributeChanged("Name", this.HWModuleNameChanged);
			}
		}

		/// <summary>
		/// Unregisters for the name changed of the SW modules name.
		/// </summary>
		private void UnregisterForNameChanged()
		{
			foreach (IConfigBase configObject in this.m_NameRelevantObjects)
			{
				configObject.Events.UnregisterAttributeChanged("Name", this.HWModuleNameChanged);
			}

			this.m_NameRelevantObjects.Clear();
		}

		/// <summary>
		/// Subscribes for evvaza changes in online mode.
		/// </summary>
		private void SubscribeForEvvazaChanges()
		{
			if (m_NotificationService == null)
			{
				return;
			}
			// Only additions and deletions of address-manager data are followed; attribute edits
			// are not.
			m_NotificationId = m_NotificationService.SubscribeNotification(
				NotificationType.Exact,
				ModelChangeTypes.New | ModelChangeTypes.Deletion,
				AddressManagerData.TypeId,
				this.OnHwConfigurationChanged);
		}

		/// <summary>
		/// Unsubscribes for evvaza changes in online mode.
		/// </summary>
		private void UnsubscribeForEvvazaChanges()
		{
			if (m_NotificationService == null)
			{
				return;
			}
			m_NotificationService.UnsubscribeNotification(m_NotificationId);
			// Resets the id so no stale id is kept after unsubscribing.
			m_NotificationId = NotificationId.InvalidId;
		}

		/// <summary>
		/// Master Core object of HW-module is updated on any EVVAZA change.
		/// </summary>
		/// <returns>
		/// Always true.
		/// </returns>
		private bool UpdateHWModuleAndPickerValue()
		{
			// Remember former hw module
			IConfigBase oldHwModule = m_HWModule;

			// Get hw object according to adapter's value
			IConfigBase newHWModule = this.GetHWModuleByTOAddress();

			// Update member.
			m_HWModule = newHWModule;
			// The picker is always overwritten from the address, so the address stays the single
			// source of the selection.
			m_ObjectPickerAdapter.PropertyValue = newHWModule?.CoreObject;

			if (this.HavePropertyChangedObservers)
			{
				// Handlers are moved only while someone is listening, which matches the lazy rule
				// in the PropertyChanged accessors.
				if (oldHwModule != null)
				{
					this.UnregisterForNameChanged();
				}
				if (newHWModule != null)
				{
					this.RegisterForNameChanged(newHWModule);
				}
			}

			// Callers rely on this always being true, so every update raises PropertyChanged.
			return true;
		}

		/// <summary>
		/// Returns the HW module which contains module with driver by the TO's address.
		/// </summary>
		private IConfigBase GetHWModuleByTOAddress()
		{
			// Check whether module has TO address attribute
			if (!(m_TOAddressAdapter.PropertyValue is ushort))
			{
				// Any value that is not a ushort, such as the empty string written when the
				// address is cleared, means no module.
				return null;
			}

			// Get TO address
			int toAddress = (ushort)m_TOAddressAdapter.PropertyValue;

			// Get hw module object
			return EvvazaHelper.GetObjectByAddress(m_CpuConfigObject, (uint)toAddress);
		}
	}
}
