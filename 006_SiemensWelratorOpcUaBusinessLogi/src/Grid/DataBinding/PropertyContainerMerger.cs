/*
 * Adds keyed add, remove and usage checks on top of the adapter list. Each key is resolved through
 * a name indexer, so the "ro_" handling and the ReadOnly side effect apply on every call.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding
{
    internal class PropertyContainerMerger : PropertyContainerExtender, IPropertyContainerMerger
    {
        protected PropertyContainerMerger(IEnumerable<IPropertyAdapter> propertyAdapters)
                : base(propertyAdapters)
        {
        }

        #region IPropertyContainerMerger Member

        void IPropertyContainerMerger.Add(string keyName, IPropertyContainerExtender propertyContainer)
        {
            if (propertyContainer == null)
            {
                throw new ArgumentNullException(nameof(propertyContainer));
            }
            // Takes whatever adapter the other container returns for keyName; when it has none,
            // the base Add throws ArgumentNullException.
            Add(propertyContainer[keyName]);
        }

        void IPropertyContainerMerger.Remove(string keyName)
        {
            // This lookup also resets the adapter's ReadOnly flag from the key. Only the first
            // matching adapter is removed, and an unknown key does nothing.
            IPropertyAdapter adapter = this[keyName];
            if (adapter != null)
            {
                Remove(adapter);
            }
        }

        bool IPropertyContainerMerger.IsUsed(string keyName)
        {
            // Answering this also sets ReadOnly on the found adapter as a side effect of the
            // indexer.
            return this[keyName] != null;
        }

        #endregion
    }
}
