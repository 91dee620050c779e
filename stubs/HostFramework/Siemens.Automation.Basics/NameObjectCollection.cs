// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics
{
    /// <summary>Values kept by unique name, in the order they were added (e.g. the arguments of a command).</summary>
    public class NameObjectCollection : Dictionary<string, object>, IDictionary<string, object>
    {
        public NameObjectCollection() : base(StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(int capacity) : base(capacity, StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(IDictionary<string, object> values) : base(values, StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(System.Collections.IDictionary values, bool isReadOnly) : this()
        {
            foreach (System.Collections.DictionaryEntry entry in values)
            {
                Add((string)entry.Key, entry.Value);
            }
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }

        public IList<string> AllKeys => Keys.ToList().AsReadOnly();

        public IList<object> AllValues => Values.ToList();

        public new object this[string name]
        {
            get { return name != null && base.TryGetValue(name, out object value) ? value : null; }
            set { base[name] = value; }
        }

        public new void Add(string name, object value)
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException("The collection is read-only.");
            }
            base.Add(name, value);
        }

        /// <summary>The value of the given name as T; false when there is none or it is no T.</summary>
        public bool TryGetValue<T>(string name, out T value)
        {
            object found;
            if (name != null && base.TryGetValue(name, out found) && found is T)
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
