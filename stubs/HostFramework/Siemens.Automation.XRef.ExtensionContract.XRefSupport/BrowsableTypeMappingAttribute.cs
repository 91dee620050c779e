// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.XRef.ExtensionContract.XRefSupport
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class BrowsableTypeMappingAttribute : Attribute
    {
        public BrowsableTypeMappingAttribute(string browsableTypeName)
        {
            BrowsableTypeName = browsableTypeName;
        }

        public string BrowsableTypeName { get; }
    }
}
