// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.Basics.DataBinding;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>
    /// Binds the controls of a view to the property adapters of a container: a control whose Tag names a
    /// property (the text before "##") shows its value and writes an edited value back.
    /// </summary>
    public class ViewAdapter : IViewAdapter
    {
        private readonly List<Tuple<Control, IPropertyAdapter, EventHandler<PropertyAdapterUpdateEventArgs>>> m_Facades =
            new List<Tuple<Control, IPropertyAdapter, EventHandler<PropertyAdapterUpdateEventArgs>>>();

        public static IViewAdapter Create() => new ViewAdapter();

        /// <summary>The number of controls bound to a property.</summary>
        public int FacadeCount => m_Facades.Count;

        public IEnumerable<string> BoundProperties => m_Facades.Select(f => f.Item2.PropertyName);

        public void CreateFacades(Control control, IPropertyContainer propertyContainer)
        {
            if (control == null || propertyContainer == null)
            {
                return;
            }
            foreach (Control child in control.Controls)
            {
                string tag = child.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    int separator = tag.IndexOf("##", StringComparison.Ordinal);
                    IPropertyAdapter adapter = propertyContainer[separator >= 0 ? tag.Substring(0, separator) : tag];
                    if (adapter != null)
                    {
                        Bind(child, adapter, propertyContainer);
                    }
                }
                CreateFacades(child, propertyContainer);
            }
        }

        public void Register(Control control) { }

        public void Dispose()
        {
            foreach (var facade in m_Facades)
            {
                facade.Item2.PropertyChanged -= facade.Item3;
            }
            m_Facades.Clear();
        }

        private void Bind(Control control, IPropertyAdapter adapter)
        {
            EventHandler<PropertyAdapterUpdateEventArgs> handler = (sender, args) => Show(control, adapter);
            adapter.PropertyChanged += handler;
            m_Facades.Add(Tuple.Create(control, adapter, handler));
            Show(control, adapter);
            if (control is System.Windows.Forms.TextBox textBox)
            {
                // only a text the user edited is written back
                textBox.Validated += (sender, args) => { if (textBox.Modified) Write(adapter, textBox.Text); };
            }
            else if (control is System.Windows.Forms.CheckBox checkBox)
            {
                checkBox.CheckedChanged += (sender, args) => Write(adapter, checkBox.Checked);
            }
        }

        private static void Show(Control control, IPropertyAdapter adapter)
        {
            object value = adapter.PropertyValue;
            if (control is System.Windows.Forms.CheckBox checkBox)
            {
                checkBox.Checked = value is bool b && b;
            }
            else if (control is System.Windows.Forms.TextBox || control is System.Windows.Forms.Label || control is System.Windows.Forms.ComboBox)
            {
                control.Text = adapter.TypeConverter != null && value != null && adapter.TypeConverter.CanConvertTo(typeof(string))
                    ? adapter.TypeConverter.ConvertToString(null, CultureInfo.CurrentCulture, value)
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            control.Enabled = adapter.Enable && !adapter.ReadOnly;
        }

        private static void Write(IPropertyAdapter adapter, object value)
        {
            if (adapter.ReadOnly)
            {
                return;
            }
            if (value is string text && adapter.PropertyType != typeof(string) && adapter.TypeConverter != null && adapter.TypeConverter.CanConvertFrom(typeof(string)))
            {
                value = adapter.TypeConverter.ConvertFrom(null, CultureInfo.CurrentCulture, text);
            }
            adapter.PropertyValue = value;
        }

        private void Bind(Control control, IPropertyAdapter adapter, IPropertyContainer container)
        {
            var context = new PETypeDescriptorContext(container, adapter);
            EventHandler<PropertyAdapterUpdateEventArgs> handler = (sender, args) => Show(control, adapter, context);
            adapter.PropertyChanged += handler;
            m_Facades.Add(Tuple.Create(control, adapter, handler));
            Show(control, adapter, context);
            if (control is System.Windows.Forms.TextBox textBox)
            {
                textBox.Validated += (sender, args) => { if (textBox.Modified) Write(adapter, textBox.Text, context); };
            }
            else if (control is System.Windows.Forms.CheckBox checkBox)
            {
                checkBox.CheckedChanged += (sender, args) => Write(adapter, checkBox.Checked, context);
            }
        }

        private static void Show(Control control, IPropertyAdapter adapter, PETypeDescriptorContext context)
        {
            object value = adapter.PropertyValue;
            if (control is System.Windows.Forms.CheckBox checkBox)
            {
                checkBox.Checked = value is bool b && b;
            }
            else if (control is System.Windows.Forms.TextBox || control is System.Windows.Forms.Label || control is System.Windows.Forms.ComboBox)
            {
                // a list offers the property's standard values
                if (control is System.Windows.Forms.ComboBox comboBox && comboBox.Items.Count == 0 && adapter.TypeConverter != null && adapter.TypeConverter.GetStandardValuesSupported(context))
                {
                    foreach (object item in adapter.TypeConverter.GetStandardValues(context))
                    {
                        comboBox.Items.Add(Convert.ToString(adapter.TypeConverter.ConvertTo(context, CultureInfo.CurrentCulture, item, typeof(string)), CultureInfo.CurrentCulture));
                    }
                }
                control.Text = adapter.TypeConverter != null && value != null && adapter.TypeConverter.CanConvertTo(typeof(string))
                    ? Convert.ToString(adapter.TypeConverter.ConvertTo(context, CultureInfo.CurrentCulture, value, typeof(string)), CultureInfo.CurrentCulture)
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            control.Enabled = adapter.Enable && !adapter.ReadOnly;
        }

        private static void Write(IPropertyAdapter adapter, object value, PETypeDescriptorContext context)
        {
            if (adapter.ReadOnly)
            {
                return;
            }
            if (value is string text && adapter.PropertyType != typeof(string) && adapter.TypeConverter != null && adapter.TypeConverter.CanConvertFrom(typeof(string)))
            {
                value = adapter.TypeConverter.ConvertFrom(context, CultureInfo.CurrentCulture, text);
            }
            adapter.PropertyValue = value;
        }
    }
}
