// Part of the stand-in for the host framework.


using System;
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainerMerger
    {
        void Add(string keyName, IPropertyContainerExtender propertyContainer);
        void Remove(string keyName);
        bool IsUsed(string keyName);
    }
}
