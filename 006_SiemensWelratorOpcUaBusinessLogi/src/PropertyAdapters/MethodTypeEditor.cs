using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.Resources; //lint !e1574 //justification 'type reference is used for retrieving the resources'

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    internal class MethodTypeEditor : OpcUaTypeEditor
    {
        public MethodTypeEditor(object value)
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
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            e.Graphics.DrawIcon(Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_Method_Small, IconX, IconY);

            // Throws NullReferenceException when the painted value is null.
            e.Graphics.DrawString(e.Value.ToString(), t.Font.Default, t.Brush.Font, TextX, TextY);
        }
    }
}
