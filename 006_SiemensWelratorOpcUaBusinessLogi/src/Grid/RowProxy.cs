using System.Linq;
using System;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    /// <summary>
    /// The empty row at the end of a grid: it shows the texts of its property container until a
    /// real row of type T takes its place, and then answers for that row.
    /// </summary>
    internal abstract class RowProxy<T> : IBrowsable, IServiceProvider, IRowProxy, IBrowsableRow where T : class
    {
        protected RowProxy(IBrowsable grid, IBrowsableCollection collection)
        {
            Grid = grid;
            Collection = collection;
        }

        /// <summary>The grid the row belongs to.</summary>
        public IBrowsable Grid { get; }

        /// <summary>The collection the row stands in.</summary>
        public IBrowsableCollection Collection { get; }

        /// <summary>The row created from the entry, null while the row is empty.</summary>
        public T RealRow { get; set; }

        /// <summary>True while no real row stands behind the placeholder.</summary>
        public bool IsProxy => RealRow == null;

        public bool HasRealRow => RealRow != null;

        protected abstract IPropertyContainerComposition PropertyContainer { get; }

        protected abstract int EmptyRowState { get; }

        protected abstract string GetRowObjectModelType();

        protected abstract object GetProxysService(Type serviceType);

        /// <summary>The adapter of the named property: the real row's once there is one, else the placeholder's.</summary>
        public Siemens.Automation.Basics.DataBinding.IPropertyAdapter GetPropertyAdapter(string name)
        {
            var container = (RealRow as IServiceProvider)?.GetService(typeof(Siemens.Automation.Basics.DataBinding.IPropertyContainer)) as Siemens.Automation.Basics.DataBinding.IPropertyContainer;
            return container?[name] ?? PropertyContainer?.Get(name);
        }

        public object GetService(Type serviceType)
        {
            return GetProxysService(serviceType);
        }

        public bool IsLink => false;

        public bool SupportsMultiRelationQuery => false;

        public bool IsDeleted => false;

        public IBrowsableTypeInfo GetBrowsableType()
        {
            return (RealRow as IBrowsable)?.GetBrowsableType() ?? new BrowsableTypeInfo<RowProxy<T>>(GetRowObjectModelType(), null);
        }

        /// <summary>The empty row has no children; a real row answers for itself.</summary>
        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preLoadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            return (RealRow as IBrowsable)?.GetRelatedObjects(relationNames, filter, sorter, preLoadAttributes, collectionBehavior);
        }

        /// <summary>As a row of the grid the proxy answers through its real row; without one it is the empty row.</summary>
        private IBrowsableRow Real => RealRow as IBrowsableRow;

        public string GetBrowsableAttribute(string attributeName) => Real?.GetBrowsableAttribute(attributeName) ?? string.Empty;

        public void SetBrowsableAttribute(string attributeName, string value) => Real?.SetBrowsableAttribute(attributeName, value);

        public bool IsEmptyRow
        {
            get { return Real?.IsEmptyRow ?? true; }
            set { if (Real != null) Real.IsEmptyRow = value; }
        }

        public Siemens.Automation.Basics.DataBinding.IPropertyAdapter[] GetPropertyAdapters()
        {
            return Real?.GetPropertyAdapters()
                ?? (PropertyContainer?.Properties.Select(GetPropertyAdapter).Where(a => a != null).ToArray() ?? new Siemens.Automation.Basics.DataBinding.IPropertyAdapter[0]);
        }

        public int idx { get; set; }

        public void SetAttribute(string propertyName, object value) => Real?.SetAttribute(propertyName, value);

        public bool IsExpanded
        {
            get { return Real?.IsExpanded ?? false; }
            set { if (Real != null) Real.IsExpanded = value; }
        }

        public bool HasChildren => Real?.HasChildren ?? false;

        public IBrowsableCollection Children => Real?.Children;
    }
}
