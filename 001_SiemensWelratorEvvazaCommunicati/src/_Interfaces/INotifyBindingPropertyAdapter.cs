using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Lets other objects register for change notification so that the adapter refreshes when they
    /// change.
    /// </summary>
    public interface INotifyBindingPropertyAdapter
    {
        /// <summary>
        /// Add an instance that participates in the update process for the Notify (repaint) event.
        /// </summary>
        /// <param name="notifyPropertyObject">The instance that participates to the notify event.</param>
        /// <param name="propertyName">The propertyName that represents the value for the PropertyAdapter</param>
        /// <param name="propertyChangedReason">The reason for putting the instance to the invocation list</param>
        /// <remarks>
        /// The property <paramref name="propertyName"/> must have the category Behavior to be able to see the content
        /// in the property grid at edit time. This is made so by ReflectionPropertyDescriptor class.
        /// </remarks>
        void AddPropertyBinding(INotifyPropertyChanged notifyPropertyObject, string propertyName, PropertyChangedReason propertyChangedReason);

        /// <summary>
        /// Removes an instance from the invocation list.
        /// </summary>
        /// <param name="notifyPropertyObject">The instance that participates to the notify event.</param>
        void RemovePropertyBinding(INotifyPropertyChanged notifyPropertyObject);

        /// <summary>
        /// Implements the delegate to forward the update event from the participant object to the
        /// PropertyAdapter that invokes the Update process.
        /// </summary>
        event EventHandler<PropertyAdapterUpdateEventArgs> NotifyPropertyChanged;

        /// <summary>
        /// Get if these are any event receptors registered to the ProeprtyAdapter.
        /// </summary>
        bool HasRegisteredEvents { get; }
    }
}
