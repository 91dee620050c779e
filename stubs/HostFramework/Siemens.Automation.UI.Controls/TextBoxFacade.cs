// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>Binds a text box to a property adapter: shows its value and writes the edited text back.</summary>
    public class TextBoxFacade : IDisposable
    {
        private IPropertyAdapter m_Adapter;

        public TextBoxFacade(System.Windows.Forms.TextBox textBox, IServiceProvider services)
        {
            TextBox = textBox;
            Services = services;
        }

        public System.Windows.Forms.TextBox TextBox { get; }

        public IServiceProvider Services { get; }

        public bool IsDisposed { get; private set; }

        public IPropertyAdapter Adapter
        {
            get { return m_Adapter; }
            set
            {
                if (m_Adapter != null)
                {
                    m_Adapter.PropertyChanged -= OnPropertyChanged;
                }
                m_Adapter = value;
                if (m_Adapter != null)
                {
                    m_Adapter.PropertyChanged += OnPropertyChanged;
                    Show();
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e) => Show();

        private void Show()
        {
            object value = m_Adapter.PropertyValue;
            TextBox.Text = m_Adapter.TypeConverter != null && value != null && m_Adapter.TypeConverter.CanConvertTo(typeof(string))
                ? m_Adapter.TypeConverter.ConvertToString(value)
                : Convert.ToString(value);
        }

        public void Dispose()
        {
            Adapter = null;
            IsDisposed = true;
        }

        public TextBoxFacade(System.Windows.Forms.TextBox textBox) : this(textBox, null)
        {
        }

        public TextBoxFacade()
        {
        }

        public string Tag { get; set; }

        public dynamic UpdateValue(params object[] args) { return null; }
    }
}
