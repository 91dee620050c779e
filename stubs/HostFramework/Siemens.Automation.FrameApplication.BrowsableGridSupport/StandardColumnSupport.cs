// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public class StandardColumnSupport
    {
        public StandardColumnSupport()
        {
        }

        public StandardColumnSupport(params object[] args)
        {
        }

    
        protected virtual IList<BrowsableGridColumnInfo> OnCreateColumnInfos() { return default; }
        protected virtual CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo) { return default; }
        protected virtual CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo) { return default; }
    }
}
