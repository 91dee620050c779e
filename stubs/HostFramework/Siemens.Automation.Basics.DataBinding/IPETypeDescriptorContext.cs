// Part of the stand-in for the host framework.
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPETypeDescriptorContext : ITypeDescriptorContext
    {
        IPropertyAdapter PropertyAdapter { get; }
    }
}
