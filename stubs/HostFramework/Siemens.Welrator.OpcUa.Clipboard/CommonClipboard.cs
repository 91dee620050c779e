// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.CommonServices;
using System;

namespace Siemens.Welrator.OpcUa.Clipboard
{
    public abstract class CommonClipboard
    {
        public CommonClipboard()
        {
        }

        public CommonClipboard(params object[] args)
        {
        }

    
        public virtual CommandResult Paste(ICommand command, Action<IBrowsable> refresh) { return default; }
        public dynamic CommonCopy(params object[] args) { return null; }
        public dynamic ObjectsToDrop(params object[] args) { return null; }
    }
}
