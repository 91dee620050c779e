using Siemens.Automation.UI.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.UserControls
{
    /// <summary>
    /// Class is reponsible for showing the different led colors in the designer.
    /// </summary>
    /// <remarks>
    /// This is a additional UI editor being used by the LED with text control.
    /// </remarks>
    class LEDWithTextTypeEditorEM : UITypeEditor
    {
        /// <summary>
        /// Paints the color for the type of LED.
        /// </summary>
        /// <param name="e"><see cref="PaintValueEventArgs"/> to be used while painting. Cannot be null.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A value that is not an LED_Types, including null, is painted as green.
            LED_Types colortype = e.Value is LED_Types ? (LED_Types)e.Value : LED_Types.Green;

            Brush painter;
            switch (colortype)
            {
            case LED_Types.Green:  painter = Brushes.Green;          break;
            case LED_Types.Yellow: painter = Brushes.Yellow;         break;
            case LED_Types.Red:    painter = Brushes.Red;            break;
            case LED_Types.Blue:   painter = Brushes.DeepSkyBlue;    break;
            // Any LED_Types value other than the four named colors is painted gray.
            default:               painter = Brushes.Gray;           break;
            }

            // Fills the whole preview box the designer gives, with no border or inset.
            e.Graphics.FillRectangle(painter, e.Bounds);
        }

        /// <summary>
        /// States that we provide a visualization for this particaluar property.
        /// </summary>
        /// <param name="context">Context that may provide additional information.</param>
        /// <returns>Always true.</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
