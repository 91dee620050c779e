// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A DLC that adds properties and services to the objects it serves.</summary>
    public interface IPropertyContainerExtender : IPropertyContainer, IServiceProvider
    {
    }
}
