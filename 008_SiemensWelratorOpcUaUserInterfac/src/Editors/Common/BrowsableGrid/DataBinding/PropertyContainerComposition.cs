/*
 * Merges several property containers into one view, answering each name from the first container
 * that lists it and wiring empty-row proxy adapters to real adapters as containers arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using IPropertyAdapter = Siemens.Automation.Basics.DataBinding.IPropertyAdapter;
using IPropertyContainer = Siemens.Automation.Basics.DataBinding.IPropertyContainer;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding
{
    internal class PropertyContainerComposition : IPropertyContainerComposition, IPropertyContainer
    {

        private readonly List<IPropertyContainer> m_Containers = new List<IPropertyContainer>();

        public IPropertyAdapter this[string name]
        {
            get
            {
                // Returns null when no container lists the name.
                return m_Containers
                    .Where(c => c.Properties.Contains(name))
                    .Select(c => c[name])
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Names from all containers, each listed once, rebuilt on every read.
        /// </summary>
        public IList<string> Properties => m_Containers.SelectMany(c => c.Properties).Distinct().ToList();

        public event EventHandler ObjectChanged
        {
            // Subscribing or unsubscribing always throws InvalidOperationException.
            add { throw new InvalidOperationException(); }
            remove { throw new InvalidOperationException(); }
        }


        public void Add(IPropertyContainer newContainer)
        {
            // Prevent problems with objects with two or more attributes of the given type.
            if (m_Containers.Contains(newContainer)) return;

            // Only proxies already held by earlier containers are bound. This runs before the new
            // container is added, so proxies inside newContainer stay unbound by this call.
            foreach (var mC in m_Containers)
            {
                foreach (var emptyRowProperty in mC.Properties.Select(n => mC[n]).OfType<EmptyRowPropertyAdapterProxy>())
                {
                   if (newContainer.Properties.Contains(emptyRowProperty.PropertyName))
                        emptyRowProperty.SetRealAdapter(newContainer[emptyRowProperty.PropertyName]);
                }
            }

            m_Containers.Add(newContainer);
        }

        #region IPropertyContainer Members

        /// <summary>
        /// Same lookup as the indexer, with null for unknown names.
        /// </summary>
        public IPropertyAdapter Get(string name)
        {
            return this[name];
        }

        #endregion

      
    }
}
