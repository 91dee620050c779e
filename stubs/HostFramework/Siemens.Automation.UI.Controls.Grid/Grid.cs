// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Grid : System.Windows.Forms.Control, IGrid
    {
        public dynamic Body { get; set; }
        public virtual void AddService(object p0, object p1) { }
    }
}
