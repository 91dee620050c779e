/*
 * Browsable root for the namespaces grid. It owns one NamespaceCollection, created in the
 * constructor, linked back to this object and returned by GetCollection. As a provider it reports
 * no children, no parent and no related objects, and as a service provider it answers only
 * requests for its own type.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic
{
    class NamespacesBrowsableGrid : IBrowsable, IBrowsableProvider, IServiceProvider
    {
        IBrowsableCollection Collection { get; }

        NamespaceCollection InternalCollection { get; }

        public NamespacesBrowsableGrid()
        {
            // The collection gets a back reference to this grid, and InternalCollection below is
            // the same instance typed as NamespaceCollection.
            Collection = new NamespaceCollection();
            ((NamespaceCollection)Collection).NamespacesBrowsableGrid = this;

            InternalCollection = (NamespaceCollection)Collection;
        }

        public IBrowsableCollection GetCollection()
        {
            return Collection;
        }

        public IBrowsableTypeInfo GetBrowsableType()
        {
            // A new type info object is created on every call.
            return new NamespaceTypeInfo<NamespacesBrowsableGrid>("EndpointBrowsableGrid", null);
        }

        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            return null;
        }

        public bool IsLink
        {
            get { return false; }
        }

        /// <summary>
        /// Never assigned, so it is always false.
        /// </summary>
        public bool IsDeleted { get; }

        public bool SupportsMultiRelationQuery
        {
            get { return false; }
        }

        public string GetRealPropertyName(IBrowsable browsable, string propertyName)
        {
            return propertyName;
        }

        /// <summary>
        /// From this provider's side the hierarchy is flat: no children, no parent, and HasChildren
        /// is false for every row.
        /// </summary>
        public IBrowsableCollection GetChildren(IBrowsable parent)
        {
            return null;
        }

        public bool HasChildren(IBrowsable parent)
        {
            return false;
        }

        public IBrowsable GetParent(IBrowsable child)
        {
            return null;
        }

        public IBrowsingSorter Sorter { get; set; }
        public IBrowsingFilter Filter { get; set; }

        public object GetService(Type serviceType)
        {
            // Any other service type, including IBrowsable or the collection type, gets null.
            if (serviceType == typeof(NamespacesBrowsableGrid))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
