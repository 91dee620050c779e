// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>The context a type editor gets: the instance edited and the property.</summary>
    public class PETypeDescriptorContext : ITypeDescriptorContext
    {
        public PETypeDescriptorContext()
        {
        }

        public PETypeDescriptorContext(object instance, object property = null)
        {
            Instance = instance;
            Property = property;
            PropertyDescriptor = property as PropertyDescriptor;
        }

        /// <summary>The property edited: a descriptor or a property adapter.</summary>
        public object Property { get; }

        public IContainer Container => null;

        public object Instance { get; }

        public PropertyDescriptor PropertyDescriptor { get; }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(Instance) ? Instance : (Instance as IServiceProvider)?.GetService(serviceType);
        }
    }
}
