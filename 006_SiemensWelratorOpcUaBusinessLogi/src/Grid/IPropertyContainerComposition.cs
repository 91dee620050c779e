using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    /// <summary>
    /// The summary on Properties speaks of containers, but its type is a list of strings, so it
    /// holds names only.
    /// </summary>
    interface IPropertyContainerComposition
    {
        /// <summary>
        /// A collection (list) of property container merged into this container.
        /// Note: The changes of a property container added in this list, will be recognized by this
        /// container even if the added container not implements properties changes events
        /// "ObservableObject.SetValueChanged()"
        /// </summary>
        IList<string> Properties { get; }

        /// <summary>
        /// Add a property containers to this container.
        /// Note: If a new adapter was added to this container, the added container needs to fire
        /// his observer and property changes events.
        /// "ObservableObject.OnValueChanged()" or at least "ObservableObject.SetValueChanged()"
        /// </summary>
        void Add(IPropertyContainer newContainer);

        /// <summary>
        /// If a duplicated name was found in the container list, the adapter is get just from the
        /// first container.
        /// </summary>
        IPropertyAdapter Get(string name);

        /// <summary>
        /// This container (and all added container things) are raising an event every time a value
        /// has changed.
        /// </summary>
        event System.EventHandler ObjectChanged;
    }
}
