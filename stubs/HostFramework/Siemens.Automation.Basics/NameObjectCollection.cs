// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class NameObjectCollection
    {
        public NameObjectCollection()
        {
        }

        public NameObjectCollection(params object[] args)
        {
        }
        public dynamic Add(params object[] args)
        {
            if (args.Length == 2 && args[0] is string name)
            {
                m_Values[name] = args[1];
            }
            return null;
        }

        private readonly System.Collections.Generic.Dictionary<string, object> m_Values = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>The value added under a name; null for a name never added.</summary>
        public object this[string name]
        {
            get { return m_Values.TryGetValue(name, out object value) ? value : null; }
            set { m_Values[name] = value; }
        }
    }
}
