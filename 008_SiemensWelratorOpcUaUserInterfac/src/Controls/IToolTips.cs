/*
 * Attaches a tooltip to a given Windows Forms control.
 */
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Controls
{
    internal interface IToolTips
    {
        void AddToolTip(Control control);
    } 
}
