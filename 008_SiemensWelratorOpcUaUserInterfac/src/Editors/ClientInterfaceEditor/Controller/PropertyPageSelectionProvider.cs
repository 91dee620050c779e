using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using System;
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication;
using System.ComponentModel.Design;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    /// <summary>
    /// Simple selection provider which always selects the given CoreObject
    /// </summary>
    internal class PropertyPageSelectionProvider : ILocalSelectionProvider, ISelectionService
    {
        /// <summary>
        /// The property page always shows this object, whatever is selected in the grid.
        /// </summary>
        readonly ICoreObject m_CoreObject;
        ILocalSelectionProvider m_GridSelectionProvider;

        /// <summary>
        /// Selection changed
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="alwaysDisplayedObject"></param>
        public PropertyPageSelectionProvider(ICoreObject alwaysDisplayedObject)
        {
            this.m_CoreObject = alwaysDisplayedObject;
        }

        /// <summary>
        /// Sets the grid selection provider.
        /// </summary>
        /// <param name="gridSelectionProvider">The grid selection provider.</param>
        public void SetGridSelectionProvider(ILocalSelectionProvider gridSelectionProvider)
        {
            m_GridSelectionProvider = gridSelectionProvider;
            // The handler is never removed, so calling this twice forwards every change twice; a
            // null argument throws a NullReferenceException here.
            m_GridSelectionProvider.SelectionChanged += (sender, args) =>
            {
                SelectionChanged?.Invoke(sender, args);
            };
        }

        #region ISelectionService implementation
        ///<summary>
        /// Gets a value indicating whether the given item is selected on this service.
        ///</summary>
        ///<returns>
        /// true if the component is selected; false otherwise.
        ///</returns>
        ///<param name="component">The component to check selection on.</param>
        bool ISelectionService.GetComponentSelected(object component)
        {
            ICoreObject coreObject = component as ICoreObject;
            // A component that is not an ICoreObject is compared as null, so only the fixed object
            // counts as selected.
            return m_CoreObject.Equals(coreObject);
        }
        ///<summary>
        /// Gets the collection of selected components in the current design document.
        ///</summary>
        ///<returns>
        /// A collection of components in the current selection, or an empty collection if there is no current selection or no design document.
        ///</returns>
        ICollection ISelectionService.GetSelectedComponents()
        {
            // Components come from the grid provider and are null until one is set, while
            // PrimarySelection stays the fixed object.
            return this.m_GridSelectionProvider?.GetSelectedComponents();
        }
        /// <summary>
        /// Selection requests through this interface are ignored; the selection is owned by the
        /// grid.
        /// </summary>
        void ISelectionService.SetSelectedComponents(ICollection components)
        {
        }
        void ISelectionService.SetSelectedComponents(ICollection components, SelectionTypes selectionType)
        {
        }
        ///<summary>
        /// Gets the current primary selection in the current design document.
        ///</summary>
        ///<returns>
        /// The component that is the primary selection, or null if there is no current design document.
        ///</returns>
        object ISelectionService.PrimarySelection
        {
            get
            {
                return this.m_CoreObject;
            }
        }
        ///<summary>
        /// Gets a count of the number of components that are selected in the current design document.
        ///</summary>
        ///<returns>
        /// The number of components that are currently selected, or 0 if there is no current design document.
        ///</returns>
        int ISelectionService.SelectionCount
        {
            get
            {
                // Always 1, even when the grid reports several selected components.
                return 1;
            }
        }

        /// <summary>
        /// Handlers added through ISelectionService are discarded; only
        /// ISelectionProvider.SelectionChanged delivers the forwarded grid events.
        /// </summary>
        event EventHandler ISelectionService.SelectionChanged
        {
            add { }
            remove { }
        }
        event EventHandler ISelectionService.SelectionChanging
        {
            add { }
            remove { }
        }
        #endregion

        #region ILocalSelctionProvider implementation
        bool ISelectionProvider.GetComponentSelected(object component)
        {
            ICoreObject coreObject = component as ICoreObject;
            return m_CoreObject.Equals(coreObject);
        }
        void ISelectionProvider.SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents)
        {
        }

        void ISelectionProvider.SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection)
        {
        }

        /// <summary>
        /// Exact type comparison, so a type derived from ICoreObject gives false.
        /// </summary>
        bool ISelectionProvider.IsTypeSelected(Type type)
        {
            return type == typeof(ICoreObject);
        }

        ICollection ISelectionProvider.GetSelectedComponents()
        {
            return m_GridSelectionProvider?.GetSelectedComponents();
        }
        void ISelectionProvider.SetSelectedComponents(ICollection components)
        {
        }

        void ISelectionProvider.SetSelectedComponents(ICollection components, SelectionTypes selectionType)
        {
        }
        object ISelectionProvider.PrimarySelection
        {
            get
            {
                return this.m_CoreObject;
            }
            set
            {
            }
        }

        object ISelectionProvider.WorkedOnObject
        {
            get
            {
                return this.m_CoreObject;
            }
        }

        int ISelectionProvider.SelectionCount
        {
            get
            {
                return 1;
            }
        }

        IDomainSelectionProvider ISelectionProvider.DomainSelection
        {
            get
            {
                return null;
            }
        }

        bool ISelectionProvider.IsPrimaryBasedMultiSelection
        {
            get { return false; }
        }

        event EventHandler ISelectionProvider.SelectionChanging
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Routed to the public event, which also carries the grid's forwarded changes.
        /// </summary>
        event EventHandler ISelectionProvider.SelectionChanged
        {
            add
            {
                SelectionChanged += value;
            }
            remove
            {
                SelectionChanged -= value;
            }
        }
        event EventHandler ISelectionProvider.DelayedSelectionChanged
        {
            add
            {
            }
            remove
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// This class holds the selection providers per selection aspect.
    /// XRef and the property page get their own providers, all other aspects get none.
    /// </summary>
    internal class SelectionAspectsProvider : ISelectionAspects
    {
        private readonly Dictionary<string, ILocalSelectionProvider> m_Dictionary;
        internal SelectionAspectsProvider(ICoreObject alwaysDisplayedPropertyObject)
        {
            // The string.Empty entry holding null is the fallback for every aspect not listed.
            m_Dictionary = new Dictionary<string, ILocalSelectionProvider>
            {
                {"SelectionAspect.XRef", new LocalSelectionProvider() },
                {"FrameApplication.PropertyPage.AspectName",
                    new PropertyPageSelectionProvider(alwaysDisplayedPropertyObject) },
                { string.Empty, null},
            };
        }

        /// <summary>
        /// Sets the grid selection provider.
        /// </summary>
        /// <param name="gridSelectionProvider">The grid selection provider.</param>
        public void SetGridSelectionProvider(ILocalSelectionProvider gridSelectionProvider)
        {
            (m_Dictionary["FrameApplication.PropertyPage.AspectName"] as PropertyPageSelectionProvider)?.SetGridSelectionProvider(gridSelectionProvider);
        }

        public ILocalSelectionProvider Enquire(string id)
        {
            // An unknown id yields the null fallback; a null id makes TryGetValue throw
            // ArgumentNullException.
            if (m_Dictionary.TryGetValue(id, out var provider)) return provider;

            return m_Dictionary[string.Empty];
        }
    }
}
