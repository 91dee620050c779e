/*
 * Stores the value of type T in the shared field and returns it unchanged, unless the adapter was
 * built in fill mode, where the getter returns the fixed "- - -" text in its place.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.UI.Controls.Adapter;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal class SimplePropertyAdapter<T> : SimplePropertyAdapterBase<T>
    {
        private readonly bool m_UseFillValue;
        private const string m_FillValue = "- - -";

        public SimplePropertyAdapter(string propertyName)
            : base(propertyName)
        {
        }

        /// <summary>
        /// This constructor always makes the adapter read-only, even when useFillValue is false, so
        /// writes through IPropertyAdapter.PropertyValue throw.
        /// </summary>
        public SimplePropertyAdapter(string propertyName, bool useFillValue)
            : base(propertyName)
        {
            m_UseFillValue = useFillValue;
            ReadOnly = true;
        }

        protected override void SetPropertyValue(object value)
        {
            // The cast throws InvalidCastException if value is not a T, or if it is null while T
            // is a value type.
            m_PropertyValue = (T)value;
        }

        protected override Object GetPropertyValue()
        {
            return (m_UseFillValue ? (object)m_FillValue : m_PropertyValue);
        }
    }
}
