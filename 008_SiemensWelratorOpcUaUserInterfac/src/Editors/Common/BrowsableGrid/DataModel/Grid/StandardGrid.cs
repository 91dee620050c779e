/*
 * An abstract root object that lets a browsing framework treat a whole grid as one browsable item.
 * It hands out its single Collection both as its related objects and as its IBrowsableCollection
 * service. Type info, deletion state and child tests are left to subclass hooks. It is never a
 * link and has no parent.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid
{
    abstract class StandardGrid<TypeInfo>: IBrowsable, IBrowsableProvider, IServiceProvider
    {
        protected abstract BrowsableTypeInfo<TypeInfo> GeTypeInfo();
        protected abstract void Initialzation();
        protected abstract bool HasGridChildren(IBrowsable parent);
        protected abstract bool IsGridDeleted();
        /// <summary>
        /// Shared by subclasses to wrap grid operations such as Rebuild and Refresh.
        /// </summary>
        protected readonly GridEvent m_Events = new GridEvent();
        protected IBrowsableCollection Collection{ get; set; }

        public bool IsDeleted => IsGridDeleted();



        public bool IsLink => false;

        public bool SupportsMultiRelationQuery => false;

        public IBrowsableTypeInfo GetBrowsableType()
        {
            return GeTypeInfo();
        }

        /// <summary>
        /// All arguments are ignored; the grid's own collection is returned.
        /// </summary>
        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            return Collection;
        }

        public IBrowsingFilter Filter { get; set; }
        public IBrowsingSorter Sorter { get; set; }

        /// <summary>
        /// Children come from the parent itself, using the behaviour of the grid's collection, so
        /// Collection must already be set.
        /// </summary>
        public IBrowsableCollection GetChildren(IBrowsable parent)
        {
            if (parent == null)
            {
                return null;
            }
            return parent.GetRelatedObjects(null, null, null, null, Collection.Behavior);
        }

        public IBrowsable GetParent(IBrowsable child)
        {
            return null;
        }

        public string GetRealPropertyName(IBrowsable browsable, string propertyName)
        {
            return propertyName;
        }

        public bool HasChildren(IBrowsable parent)
        {
            return HasGridChildren(parent);
        }

        /// <summary>
        /// For a reference type T that is not supported, this returns null.
        /// </summary>
        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }

        public virtual object GetService(Type serviceType)
        {
            if (serviceType == typeof(IBrowsableCollection))
            {
                return Collection;
            }

            return null;
        }
    }
}
