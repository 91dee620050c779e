namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using System;
	using System.ComponentModel;
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.Evvaza.Communications._Helpers;
	using Siemens.Automation.DomainModel;

	/// <summary>
	/// This class OnlineTextPropertyAdapter defines a property adapter for a offline/online text dependency
	/// </summary>
	internal class OnlineTextPropertyAdapter : NotifyBindingPropertyAdapter, IPropertyAdapter, IServiceProvider
	{
		private readonly string m_Name;
		private readonly string m_OfflineResourceId;
		private readonly string m_OnlineResourceId;
		private readonly TargetOnlineHandler m_TargetOnlineHandler;
		private readonly Type m_TypeConverterType;

		/// <summary>
		/// Initializes a new instance of the <see cref="OnlineTextPropertyAdapter"/> class.
		/// </summary>
		/// <param name="name">The name of the property adapter.</param>
		/// <param name="offlineResourceId">The value of the offline text.</param>
		/// <param name="onlineResourceId">The value of the online text.</param>
		/// <param name="target">The target of the online evaluation.</param>
		/// <param name="typeConverterType">Type of the TypeConverter.</param>
		public OnlineTextPropertyAdapter(string name, string offlineResourceId, string onlineResourceId, ICoreObject target, Type typeConverterType)
			: base()
		{
			m_Name = name;
			m_OfflineResourceId = offlineResourceId;
			m_OnlineResourceId = onlineResourceId;
			m_TargetOnlineHandler = new TargetOnlineHandler(target);
			m_TypeConverterType = typeConverterType;
		}

		/// <summary>
		/// Gets whether the property adapter is read-only.
		/// </summary>
		/// <value>whether the property adapter is read-only</value>
		public bool ReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets whether the property adapter is visible.
		/// </summary>
		/// <value>whether the property adapter is visible</value>
		public bool Browsable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets whether the property adapter is enabled.
		/// </summary>
		/// <value>whether the property adapter is enabled</value>
		public bool Enable
		{
			get
			{
				return true;
			}
		}

		/// <inheritdoc/>
		public string PropertyName
		{
			get
			{
				return m_Name;
			}
		}

		/// <inheritdoc/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public object PropertyValue
		{
			get
			{
				// return the text value, depending of the online state
				return new MultiLanguageString((m_TargetOnlineHandler != null &&
									m_TargetOnlineHandler.OnlineState == TargetOnlineState.Online ?
									m_OnlineResourceId : m_OfflineResourceId), typeof(Resources.Communications));
			}

			set 
			{
				// refresh property value
				OnPropertyChanged(new PropertyAdapterUpdateEventArgs((PropertyChangedReason)0xFFFF, true, true));
			}
		}

		/// <inheritdoc/>
		public object PropertyOwner
		{
			get
			{
				return null;
			}
		}

		/// <inheritdoc/>
		public Type PropertyType
		{
			get
			{
				return typeof(MultiLanguageString);
			}
		}

		/// <inheritdoc/>
		public System.ComponentModel.TypeConverter TypeConverter
		{
			get
			{
				if (m_TypeConverterType == null)
				{
					return null;
				}

				// A new converter is created on every read. A type that is not a TypeConverter
				// gives null.
				return Activator.CreateInstance(m_TypeConverterType) as TypeConverter;
			}
		}

		/// <inheritdoc/>
		public object TypeEditor
		{
			get
			{
				return null;
			}
		}

		#region Implementation of IServiceProvider

		/// <inheritdoc/>
		public object GetService(Type serviceType)
		{
			// no services are supported by default
			return null;
		}

		#endregion

		/// <inheritdoc/>
		public void SetValueWithoutCommand(object value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Used for event-handling in PropertyChanged
		/// </summary>
		private event EventHandler<PropertyAdapterUpdateEventArgs> InternalPropertyChanged;

		/// <inheritdoc/>
		public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
		{
			add
			{
				// The online state of the target is bound only while there are no listeners on the
				// inner event yet, so repeated subscriptions do not register it twice.
				if (!HasRegisteredEvents)
				{
					AddPropertyBinding(m_TargetOnlineHandler, "OnlineState", PropertyChangedReason.OnlineState);
				}

				// The first outside listener subscribes to the inner event. This attaches the
				// handler to the online handler.
				if (InternalPropertyChanged == null)
				{
					// first listener added; add command handler
					NotifyPropertyChanged += OnNotifyPropertyChanged;
				}

				InternalPropertyChanged += value;
			}

			remove
			{
				InternalPropertyChanged -= value;
				if (InternalPropertyChanged == null)
				{
					// last listener removed; remove command handler
					NotifyPropertyChanged -= OnNotifyPropertyChanged;
				}

				// Once the inner event has no listeners, the online state binding is removed as
				// well.
				if (!HasRegisteredEvents)
				{
					RemovePropertyBinding(m_TargetOnlineHandler);
				}
			}
		}

		/// <summary>
		/// This method is called when the NotifyPropertyChanged event is raised.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="propertyAdapterUpdateEventArgs">The property adapter update event args.</param>
		private void OnNotifyPropertyChanged(object sender, PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
		{
			OnPropertyChanged(propertyAdapterUpdateEventArgs);
		}

		/// <summary>
		/// This method is called when a property has changed to update the PropertyChangeReason, if it is not set.
		/// </summary>
		/// <param name="e">The e.</param>
		internal void OnPropertyChanged(PropertyAdapterUpdateEventArgs e)
		{
			if (InternalPropertyChanged == null)
			{
				return;
			}

			// A null argument is replaced by a section refresh that does not update the control
			// state.
			if (e == null)
			{
				e = new PropertyAdapterUpdateEventArgs
				{
					PropertyChangedReason = PropertyChangedReason.SectionRelated,
					UpdateControlState = false
				};
			}

			InternalPropertyChanged(this, e);
		}
	}
}
