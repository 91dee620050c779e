// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Column
    {
        public dynamic Identifier { get; set; }
        public dynamic Visible { get; set; }
        public dynamic Width { get; set; }
    }
}
