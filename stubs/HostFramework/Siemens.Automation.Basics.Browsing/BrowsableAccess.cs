// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>The property container and adapters a browsable offers, asked for by service type.</summary>
    public static class BrowsableAccess
    {
        public static IPropertyContainer PropertyContainer(this IBrowsable browsable)
        {
            return browsable as IPropertyContainer
                ?? (browsable as IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
        }

        /// <summary>All related objects (children) of the browsable, unfiltered and unsorted.</summary>
        public static IBrowsableCollection GetRelatedObjects(this IBrowsable browsable)
        {
            return browsable?.GetRelatedObjects(null, null, null, null, BrowsableCollectionBehavior.CollectionBrowsable);
        }

        /// <summary>The adapter of one property, or null when the browsable holds no such property.</summary>
        public static IPropertyAdapter PropertyAdapter(this IBrowsable browsable, string propertyName)
        {
            IPropertyContainer container = browsable.PropertyContainer();
            return container != null && container.Properties.Contains(propertyName) ? container[propertyName] : null;
        }
    }
}
