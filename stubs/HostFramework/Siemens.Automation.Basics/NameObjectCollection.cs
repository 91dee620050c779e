// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics
{
    /// <summary>Values kept by unique name, in the order they were added.</summary>
    public class NameObjectCollection
    {
        private readonly List<string> m_Keys = new List<string>();
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public NameObjectCollection()
        {
        }

        public NameObjectCollection(System.Collections.IDictionary values, bool isReadOnly)
        {
            foreach (System.Collections.DictionaryEntry entry in values)
            {
                Add((string)entry.Key, entry.Value);
            }
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }

        public IList<string> AllKeys => m_Keys.AsReadOnly();

        public IList<object> AllValues => m_Keys.Select(k => m_Values[k]).ToList();

        public object this[string name] => name != null && m_Values.TryGetValue(name, out object value) ? value : null;

        public void Add(string name, object value)
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException("The collection is read-only.");
            }
            m_Keys.Add(name);
            m_Values.Add(name, value);
        }

        public void Clear()
        {
            m_Keys.Clear();
            m_Values.Clear();
        }
    }
}
