// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    public class PETypeDescriptorContext : IPETypeDescriptorContext
    {
        public PETypeDescriptorContext(IPropertyAdapter propertyAdapter)
        {
            PropertyAdapter = propertyAdapter;
        }

        public PETypeDescriptorContext(IPropertyContainer propertyContainer, IPropertyAdapter propertyAdapter)
        : this(propertyAdapter)
    {
        PropertyContainer = propertyContainer;
    }

    public IPropertyContainer PropertyContainer { get; }

    public IPropertyAdapter PropertyAdapter { get; }

        public IContainer Container => null;

        public object Instance => PropertyAdapter?.PropertyOwner;

        public PropertyDescriptor PropertyDescriptor => null;

        public bool OnComponentChanging() => true;

        public void OnComponentChanged() { }

        public object GetService(Type serviceType) => PropertyAdapter?.GetService(serviceType);
    }
}
