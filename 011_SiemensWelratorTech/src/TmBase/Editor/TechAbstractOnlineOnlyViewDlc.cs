/*
 * Keeps a view's controls enabled only while its payload is online, and switches every LED inside
 * it, including nested ones, off whenever the view unbinds.
 */
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
    internal class TechAbstractOnlineOnlyViewDlc<T> : TechAbstractViewDlc<T> where T : ScrollableControl, new ()
    {
        protected override void Bind()
        {
            // This runs before the base binding, so an offline view is disabled before its facades
            // are created.
            Control.Enabled = IsOnline;
            base.Bind();
        }

        protected override void Unbind()
        {
            base.Unbind();

            if (Control != null)
            {
                // The LED search walks down through each child control's own children.
                Control.Controls.Cast<Control>()
                    .Traverse(c => c.Controls.Cast<Control>())
                    .OfType<LED>()
                    .ForEach(led => led.State = false);
            }
        }
    }
}
