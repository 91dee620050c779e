/*
 * Wraps one INamespaceObject as a grid row whose cells are read by name through property adapters.
 * The constructor builds six NamespacePropertyAdapter instances, five of them given a starting
 * PropertyValue read from the namespace object. Properties lists only four column names, while the
 * string indexer can also reach the SubType and ExtraColumn adapters. The row has no related
 * objects and always reports itself as neither link nor deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.ComponentModel;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel
{
    class NamespaceRow : IBrowsable, IPropertyContainer
    { 
        #region Constructor -----------------------------------------------------------------------
        /// <summary>
        /// A null namespaceObject does not throw here: the ?. reads yield null values for every
        /// adapter, and each adapter still receives the null object.
        /// </summary>
        public NamespaceRow(INamespaceObject namespaceObject)
        {
            m_NamespaceObject = namespaceObject;
        
            // The SubType adapter is keyed by nameof, so its name is "SubType" rather than a
            // ColumnIdent key; the ExtraColumn adapter gets no PropertyValue.
            m_PropertyAdapters = new List<IPropertyAdapter>
            {
                new NamespacePropertyAdapter(m_NamespaceObject, ColumnIdent.NamespaceUriColumn, typeof(string), null)
                {
                    PropertyValue = m_NamespaceObject?.NamespaceUri,
                },
                new NamespacePropertyAdapter(m_NamespaceObject, ColumnIdent.AvailableVersionColumn, typeof(string), null)
                {
                    PropertyValue = m_NamespaceObject?.AvailableVersion,
                },
                new NamespacePropertyAdapter(m_NamespaceObject, ColumnIdent.RequiredVersionColumn, typeof(string), null)
                {
                    PropertyValue = m_NamespaceObject?.RequiredVersion,
                },
                new NamespacePropertyAdapter(m_NamespaceObject, ColumnIdent.SourceColumn, typeof(string), null)
                {
                    PropertyValue = m_NamespaceObject?.Source,
                },
                new NamespacePropertyAdapter(m_NamespaceObject, nameof(INamespaceObject.SubType), typeof(string), null)
                {
                    PropertyValue = m_NamespaceObject?.SubType,
                },
                new NamespacePropertyAdapter(m_NamespaceObject, ColumnIdent.ExtraColumn, typeof(string), null)
            };

        }

        /// <summary>
        /// Type info with "NamespaceRow" as its name attribute and no icon.
        /// </summary>
        public IBrowsableTypeInfo GetBrowsableType() { return new NamespaceTypeInfo<NamespaceRow>("NamespaceRow", null); }

        /// <summary>
        /// Returning null gives the row no child objects in the grid.
        /// </summary>
        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior) { return null; }
        public bool IsLink { get { return false; } }

        public bool IsDeleted { get { return false; } }

        public bool SupportsMultiRelationQuery { get { return false; } }

        #endregion Constructor

        private readonly List<IPropertyAdapter> m_PropertyAdapters;
        private INamespaceObject m_NamespaceObject;
        private readonly List<string> m_PropertyNames = new List<string>
        {
            ColumnIdent.NamespaceUriColumn,
            ColumnIdent.AvailableVersionColumn,
            ColumnIdent.RequiredVersionColumn,
            ColumnIdent.SourceColumn,
        };

        #region IPropertyContainer Members

        /// <summary>
        /// First throws InvalidOperationException when no adapter has the given name; with
        /// duplicate names the earliest adapter in the list wins.
        /// </summary>
        public IPropertyAdapter this[string name] => m_PropertyAdapters?.First(x => x?.PropertyName == name);

        /// <summary>
        /// Returns the same list instance each time: four names in the order URI, available
        /// version, required version, source, without SubType or ExtraColumn.
        /// </summary>
        public IList<string> Properties => m_PropertyNames;

        public event EventHandler ObjectChanged;
        #endregion
    }
}
