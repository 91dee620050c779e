/*
 * Reading the value gives either Constants.PasswordCharacters or empty, never the stored text.
 * Both write paths, with and without a command, pass the value on unless it equals that mask, so
 * sending the shown mask back keeps the stored password. The other members forward to the wrapped
 * adapter. When there is no wrapped adapter, they fall back to read-only, not browsable and
 * disabled.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.EditPasswordControl;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// Shows a stored password as the fixed mask and writes a new one through the wrapped adapter;
    /// an empty password is shown as empty.
    /// </summary>
    internal class PasswordPropertyAdapter : IPropertyAdapter
    {
        private readonly IPropertyAdapter m_Adapter;

        public PasswordPropertyAdapter(IPropertyAdapter adapter)
        {
            m_Adapter = adapter;
        }

        public string PropertyName => m_Adapter?.PropertyName;

        /// <summary>
        /// Reading gives the mask (or empty); writing the mask back leaves the password unchanged.
        /// </summary>
        public object PropertyValue
        {
            // Stored "abc" reads as the mask. Stored null, "" or a non-string value reads as
            // empty, because the as-cast yields null.
            get { return string.IsNullOrEmpty(m_Adapter?.PropertyValue as string) ? string.Empty : Constants.PasswordCharacters; }
            set
            {
                if (value as string == Constants.PasswordCharacters)
                {
                    return;
                }
                m_Adapter.PropertyValue = value;
            }
        }

        public void SetValueWithoutCommand(object value)
        {
            // The same mask check as the setter, so the command-free path also keeps the password
            // when the mask comes back unchanged.
            if (value as string == Constants.PasswordCharacters)
            {
                return;
            }
            m_Adapter.SetValueWithoutCommand(value);
        }

        /// <summary>
        /// Without a wrapped adapter, the property counts as read-only.
        /// </summary>
        public bool ReadOnly => m_Adapter?.ReadOnly ?? true;

        public object GetService(Type serviceType) => m_Adapter?.GetService(serviceType);

        public TypeConverter TypeConverter => m_Adapter?.TypeConverter;

        public object TypeEditor => m_Adapter?.TypeEditor;

        public bool Browsable => m_Adapter?.Browsable ?? false;

        public bool Enable => m_Adapter?.Enable ?? false;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            // With no wrapped adapter, adding or removing a handler does nothing.
            add { if (m_Adapter != null) m_Adapter.PropertyChanged += value; }
            remove { if (m_Adapter != null) m_Adapter.PropertyChanged -= value; }
        }

        public object PropertyOwner => m_Adapter?.PropertyOwner;

        /// <summary>
        /// Always string, whatever the wrapped adapter reports, because the shown value is the text
        /// mask.
        /// </summary>
        public Type PropertyType => typeof(string);
    }
}
