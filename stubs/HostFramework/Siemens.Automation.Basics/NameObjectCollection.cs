// Part of the stand-in for the host framework.
using System.Collections.Specialized;

namespace Siemens.Automation.Basics
{
    /// <summary>Arguments by name.</summary>
    public class NameObjectCollection : NameObjectCollectionBase
    {
        public object this[string name]
        {
            get { return BaseGet(name); }
            set { BaseSet(name, value); }
        }

        public void Add(string name, object value)
        {
            BaseAdd(name, value);
        }
    }
}
