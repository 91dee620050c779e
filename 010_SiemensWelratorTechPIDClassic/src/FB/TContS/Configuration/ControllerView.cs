/*
 * Binds the Controller configuration control to the generic configuration view base.
 */
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    internal class ControllerView : ConfigurationAbstractViewDlc<Controller>
    {
    }
}
