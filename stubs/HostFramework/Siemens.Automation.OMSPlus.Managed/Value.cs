// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>A value of the controller's object model: a single value or an array of values.</summary>
    public class Value : System.IDisposable
    {
        private object m_Value;
        private readonly List<Value> m_Elements = new List<Value>();

        public Value()
        {
        }

        public Value(object value)
        {
            m_Value = value;
        }

        public Error SetValue(object value)
        {
            m_Value = value is Value other ? other.m_Value : value;
            return Error.Ok;
        }

        public Error SetEmptyArrayValue(object elementType)
        {
            m_Elements.Clear();
            return Error.Ok;
        }

        public Error GetValue<T>(ref T value)
        {
            if (m_Value is T typed)
            {
                value = typed;
                return Error.Ok;
            }
            return new Error(1);
        }

        public Error GetValue<T>(int index, ref T element)
        {
            if (index >= 0 && index < m_Elements.Count && m_Elements[index] is T typed)
            {
                element = typed;
                return Error.Ok;
            }
            return new Error(1);
        }

        public void Add(Value element) => m_Elements.Add(element);

        public Error SetValue(uint index, object value)
        {
            while (m_Elements.Count <= index)
            {
                m_Elements.Add(new Value());
            }
            return m_Elements[(int)index].SetValue(value);
        }

        public Error SetEmptyArrayValue(object elementType, uint length)
        {
            m_Elements.Clear();
            return Error.Ok;
        }

        public Error GetValue<T>(uint index, ref T element) => GetValue((int)index, ref element);

        public void Dispose()
        {
        }

        public int Count => m_Elements.Count;
    }
}
