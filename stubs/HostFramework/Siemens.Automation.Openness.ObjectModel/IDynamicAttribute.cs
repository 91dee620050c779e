// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.Openness.ObjectModel
{
    public interface IDynamicAttribute : IAttribute, IAttributeServiceProvider, IPublicationProvider
    {
    }
}
