/*
 * Adds the IPropertyContainerExtender and IPropertyPageCompatibleContainer contracts to
 * PropertyContainer. The explicit interface members route to the base event, name list and
 * indexer. Merging appends adapters from another container to this container's own list.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding
{
    internal class PropertyContainerExtender : PropertyContainer, IPropertyContainerExtender,
                                               IPropertyPageCompatibleContainer
    {
        protected PropertyContainerExtender(IEnumerable<IPropertyAdapter> proprtyAdapters)
                : base(proprtyAdapters)
        {
        }

        #region IPropertyContainerExtender Member

        event EventHandler IPropertyContainerExtender.ObjectChanged
        {
            add { ObjectChanged += value; }
            remove { ObjectChanged -= value; }
        }

        IList<string> IPropertyContainerExtender.Properties => Properties;

        IPropertyAdapter IPropertyContainerExtender.this[string name] => this[name];

        /// <summary>
        /// Walks the other container's property names and appends the adapter its indexer returns
        /// for each. It returns this instance, not a new one, so the receiver itself is changed. A
        /// name seen before is appended again. A null adapter makes Add throw
        /// ArgumentNullException. Merged adapters are not subscribed for change events.
        /// </summary>
        public IPropertyContainer CloneMerged(IPropertyContainer container)
        {
            foreach (string p in container.Properties)
            {
                MergeAdapter(container[p]);
            }
            return this;
        }

        #endregion

        #region IPropertyPageCompatibleContainer Member

        public void MergeAdapter(IPropertyAdapter adapter)
        {
            Add(adapter);
        }

        #endregion
    }
}
