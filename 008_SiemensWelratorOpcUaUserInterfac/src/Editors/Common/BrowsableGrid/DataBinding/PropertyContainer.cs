/*
 * Stores property adapters keyed by their PropertyName and serves them by name, as a list of
 * names, or by enumeration.
 */
using Siemens.Automation.Basics.DataBinding;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding
{
    /// <summary>
    ///  A <see cref="IPropertyContainer"/> which is filled
    /// </summary>
    internal class PropertyContainer : IPropertyContainer, IEnumerable<IPropertyAdapter>
    {
        /// <summary>
        /// Starts with an empty handler so the event is never null.
        /// </summary>
        public event EventHandler ObjectChanged = (sender, args) => { };
        private readonly Dictionary<string, IPropertyAdapter> Adapters = new Dictionary<string, IPropertyAdapter>();
        public IPropertyAdapter this[string name] => Adapters[name];
        public IList<string> Properties => Adapters.Keys.ToList();

        /// <summary>
        /// Dictionary.Add throws ArgumentException when an adapter with the same PropertyName is
        /// already stored; the indexer throws KeyNotFoundException for unknown names.
        /// </summary>
        public void Add(IPropertyAdapter adapter)
        {
            Adapters.Add(adapter.PropertyName, adapter);
        }

        public IEnumerator<IPropertyAdapter> GetEnumerator()
        {
            return Adapters.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
