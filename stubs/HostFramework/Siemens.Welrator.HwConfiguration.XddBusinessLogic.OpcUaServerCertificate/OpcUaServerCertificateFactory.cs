// Part of the stand-in for the host framework.
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls.PropertyViewControl;

namespace Siemens.Welrator.HwConfiguration.XddBusinessLogic.OpcUaServerCertificate
{
    /// <summary>
    /// The hardware configuration's certificate controls (DLC id = class name): "OpcUaServerCertificate" makes the
    /// certificate picker of an OPC UA client, a text box that shows the certificate the adapter holds.
    /// </summary>
    public class OpcUaServerCertificateFactory : StandInDlc, IUserControlFactory
    {
        public dynamic CreateUserControl(params object[] args) => "OpcUaServerCertificate".Equals(args.FirstOrDefault()) ? new Picker() : null;

        /// <summary>The picker: its text box shows the adapter's value as its converter gives it, and follows its changes.</summary>
        private class Picker : Siemens.Automation.UI.Controls.UserControl, IUserControlInit
        {
            private readonly System.Windows.Forms.TextBox m_TextBox = new System.Windows.Forms.TextBox { Name = "m_OpcUaServerCertificateTextbox", ReadOnly = true };

            private IPropertyAdapter m_Adapter;

            public Picker()
            {
                Controls.Add(m_TextBox);
            }

            /// <summary>Binds the picker to the first adapter of the list (the init data are not read).</summary>
            public dynamic Initialize(params object[] args)
            {
                m_Adapter = (args.FirstOrDefault() as IEnumerable)?.OfType<IPropertyAdapter>().FirstOrDefault();
                if (m_Adapter != null)
                {
                    m_Adapter.PropertyChanged += (sender, e) => Show();
                    Show();
                }
                return null;
            }

            private void Show() => m_TextBox.Text = m_Adapter.TypeConverter?.ConvertToString(m_Adapter.PropertyValue) ?? System.Convert.ToString(m_Adapter.PropertyValue);
        }
    }
}
