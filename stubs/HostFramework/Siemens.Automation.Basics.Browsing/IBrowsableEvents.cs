// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame;
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsableEvents
    {
    
        event System.EventHandler<BrowsableTypeChangedEventArgs> TypeChangedEvent;
    }
}
