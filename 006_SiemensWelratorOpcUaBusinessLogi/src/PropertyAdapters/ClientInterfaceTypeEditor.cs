/*
 * Paints a property grid value as the small client interface icon, followed by the name of the
 * ConfigurationDataElement in the theme's default font, at the positions set by the base editor.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.Resources; //lint !e1574 //justification 'type reference is used for retrieving the resources'

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    internal class ClientInterfaceTypeEditor : OpcUaTypeEditor
    {
        public ClientInterfaceTypeEditor(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets an associated stored value of this UI type editor.
        /// </summary>
        protected override object Value { get; }

        public override void PaintValue(PaintValueEventArgs e)
        {
            var t = ThemeManager.Instance.GetTheme();

            // Null when the painted value is not a ConfigurationDataElement; the name passed to
            // DrawString is then null, while the icon is still drawn.
            ConfigurationDataElement configDataElement = e.Value as ConfigurationDataElement;
            var tmpSmallIcon = Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_ClientInterface_Small;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            e.Graphics.DrawIcon(tmpSmallIcon, IconX, IconY);

            e.Graphics.DrawString(configDataElement?.Name, t.Font.Default, t.Brush.Font, TextX, TextY);
        }
    }
}
