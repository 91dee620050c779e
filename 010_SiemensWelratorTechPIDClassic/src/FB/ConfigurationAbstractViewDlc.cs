/*
 * Configuration view base for a WinForms control type that always allows view printing, unlike the
 * commissioning view.
 */
using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal class ConfigurationAbstractViewDlc<T> : TfpAbstractViewDlc<T> 
        where T: System.Windows.Forms.Control, new()
    {
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
