/*
 * Declares a view type that specializes ConfigurationAbstractViewDlc with Controller as its type
 * argument and adds no behavior of its own.
 */
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame;

using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.UI;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
    internal class ControllerView : ConfigurationAbstractViewDlc<Controller>
    {
        public ControllerView() : base()
        {
        }
    }
}
