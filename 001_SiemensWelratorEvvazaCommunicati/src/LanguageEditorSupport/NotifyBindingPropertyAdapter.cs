namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Welrator.Evvaza.Communications._Interfaces;

	/// <summary>
	/// This class stores all property adapter.
	/// </summary>
	/// <remarks>
	/// A property adapter defines the binding between the setting in the Editor
	/// and the LanguageEditor binding mechanism.
	/// </remarks>
	internal abstract class NotifyBindingPropertyAdapter : INotifyBindingPropertyAdapter
	{
		/// <summary>
		/// Maps each watched object to the property names it cares about. The key set also decides
		/// which objects get the PropertyChanged handler attached while the public event has
		/// subscribers.
		/// </summary>
		private readonly Dictionary<INotifyPropertyChanged, List<NotifyPropertyPair>> m_NotifyPropertyObjects = new Dictionary<INotifyPropertyChanged, List<NotifyPropertyPair>>();

		/// <summary>
		/// Gets a value indicating whether this instance has any registered events.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance has registered events; otherwise, <c>false</c>.
		/// </value>
		public bool HasRegisteredEvents
		{
			// Subscription to the source objects is tied to this event having listeners, so this
			// also tells whether handlers are attached.
			get { return InternalNotifyPropertyChanged != null; }
		}

		private event EventHandler<PropertyAdapterUpdateEventArgs> InternalNotifyPropertyChanged;

		/// <summary>
		/// Adds the property binding.
		/// </summary>
		/// <param name="notifyPropertyObject">The notify property object which we are adding the property change event for.</param>
		/// <param name="propertyName">The property name for which we are binding the property change event with.</param>
		/// <param name="propertyChangedReason">The reason for property change.</param>
		public void AddPropertyBinding(INotifyPropertyChanged notifyPropertyObject, string propertyName, PropertyChangedReason propertyChangedReason)
		{
			// An object passed in for the first time gets an empty list and is attached at once if
			// listeners exist already. Otherwise it waits until the first listener subscribes.
			if (!m_NotifyPropertyObjects.ContainsKey(notifyPropertyObject))
			{
				m_NotifyPropertyObjects.Add(notifyPropertyObject, new List<NotifyPropertyPair>());

				if (InternalNotifyPropertyChanged != null)
				{
					RegisterEvent(notifyPropertyObject);
				}
			}

			List<NotifyPropertyPair> notifyPropertiyList = m_NotifyPropertyObjects[notifyPropertyObject];
			NotifyPropertyPair notifyPropertyPair = new NotifyPropertyPair(propertyName, propertyChangedReason);

			// Pairs count as equal when their property names match, so adding a name a second time
			// with another reason is ignored and the first reason stays.
			if (notifyPropertiyList.Contains(notifyPropertyPair))
			{
				return;
			}

			notifyPropertiyList.Add(notifyPropertyPair);
		}

		/// <summary>
		/// Removes the property binding.
		/// </summary>
		/// <param name="notifyPropertyObject">The notify property object.</param>
		public void RemovePropertyBinding(INotifyPropertyChanged notifyPropertyObject)
		{
			if (!m_NotifyPropertyObjects.ContainsKey(notifyPropertyObject))
			{
				return;
			}

			// The handler is detached only if it was attached, which happens only while the public
			// event has listeners.
			if (InternalNotifyPropertyChanged != null)
			{
				UnregisterEvent(notifyPropertyObject);
			}

			m_NotifyPropertyObjects.Remove(notifyPropertyObject);
		}

		/// <summary>
		/// occures when the property was changed
		/// </summary>
		public event EventHandler<PropertyAdapterUpdateEventArgs> NotifyPropertyChanged
		{
			// The first subscriber attaches the handler to every registered object. Later
			// subscribers only join the delegate.
			add
			{
				if (InternalNotifyPropertyChanged == null)
				{
					RegisterEvents();
				}

				InternalNotifyPropertyChanged += value;
			}

			// When the last subscriber leaves, every source object is detached, so no handler
			// stays attached with nobody listening.
			remove
			{
				InternalNotifyPropertyChanged -= value;

				if (InternalNotifyPropertyChanged == null)
				{
					UnregisterEvents();
				}
			}
		}

		private void RegisterEvents()
		{
			foreach (KeyValuePair<INotifyPropertyChanged, List<NotifyPropertyPair>> kvp in m_NotifyPropertyObjects)
			{
				RegisterEvent(kvp.Key);
			}
		}

		private void RegisterEvent(INotifyPropertyChanged notifyPropertyObject)
		{
			notifyPropertyObject.PropertyChanged += OnPropertyChanged;
		}

		private void UnregisterEvents()
		{
			foreach (KeyValuePair<INotifyPropertyChanged, List<NotifyPropertyPair>> kvp in m_NotifyPropertyObjects)
			{
				UnregisterEvent(kvp.Key);
			}
		}

		private void UnregisterEvent(INotifyPropertyChanged notifyPropertyObject)
		{
			notifyPropertyObject.PropertyChanged -= OnPropertyChanged;
		}

		/// <summary>
		/// Called when a property is changed on a registered notify object.
		/// </summary>
		/// <remarks>
		/// Initiate the call of the delegate of the binding engine. 
		/// It notifies that a property has changed.
		/// </remarks>
		/// <exception cref="ArgumentNullException">eventArgs is null</exception>
		public void OnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			// A null argument is rejected before anything else, even when nobody listens.
			if (eventArgs == null)
			{
				throw new ArgumentNullException("eventArgs");
			}

			if (InternalNotifyPropertyChanged == null)
			{
				return;
			}

			PropertyChangedReason finalChangedReason = PropertyChangedReason.None;

			// The sender is not checked. Pairs from every registered object are tested against the
			// changed name, so the same name bound on two objects merges both reasons.
			foreach (List<NotifyPropertyPair> notifyPropertyPairList in m_NotifyPropertyObjects.Values)
			{
				foreach (NotifyPropertyPair notifyPropertyPair in notifyPropertyPairList)
				{
					// A pair with a null or empty name matches any change. Other pairs match by
					// comparing string hash codes, because NotifyPropertyPair.GetHashCode is the
					// hash code of its name.
					if (
						string.IsNullOrEmpty(notifyPropertyPair.PropertyName) ||
						string.IsNullOrEmpty(eventArgs.PropertyName) ||
						Equals(eventArgs.PropertyName.GetHashCode(), notifyPropertyPair.GetHashCode())
						)
					{
						// Reasons are combined as flags. For example, OnlineState from one pair
						// and SectionRelated from another are raised together as one event.
						finalChangedReason |= notifyPropertyPair.ChangedReason;
					}
				}
			}

			// No event is raised for a change that no binding covers.
			if (finalChangedReason == PropertyChangedReason.None)
			{
				return;
			}

			InternalNotifyPropertyChanged.Invoke(this, new PropertyAdapterUpdateEventArgs { PropertyChangedReason = finalChangedReason, UpdateControlState = true });
		}
	}
}
