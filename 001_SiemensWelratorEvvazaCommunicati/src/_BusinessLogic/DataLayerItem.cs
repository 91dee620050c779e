using System;
using Siemens.Welrator.Evvaza.Communications._Delegates;

namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>
    /// One value of a connection DB, read and written through the getter and setter the
    /// <see cref="WizardDbDataManager"/> binds to it.
    /// </summary>
    internal class DataLayerItem
    {
        private DataItemValueGet m_GetValueMethod;
        private DataItemValueSet m_SetValueMethod;

        /// <summary>Name of the value in the DB layout (e.g. "id", "remoteport").</summary>
        public string ItemName { get; set; }

        /// <summary>Type of the value as the DB holds it.</summary>
        public Type ItemType { get; set; }

        /// <summary>The value handed to the setter while <see cref="SetValue"/> runs.</summary>
        public object ItemSetValue { get; set; }

        /// <summary>The current value, read through the bound getter.</summary>
        public object ItemValue => GetValue();

        public void SetGetValueMethod(DataItemValueGet getValueMethod)
        {
            m_GetValueMethod = getValueMethod;
        }

        public void SetSetValueMethod(DataItemValueSet setValueMethod)
        {
            m_SetValueMethod = setValueMethod;
        }

        /// <summary>Reads the value through the bound getter; null while none is bound.</summary>
        public object GetValue()
        {
            return m_GetValueMethod?.Invoke(this);
        }

        /// <summary>Writes the value through the bound setter.</summary>
        public void SetValue(object value)
        {
            ItemSetValue = value;
            m_SetValueMethod?.Invoke(this);
        }
    }
}
