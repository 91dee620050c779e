// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls.Grid;
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewDomainLogic
    {
    
        void SetView(IView view);
        void SetPayload(object payload);
    }
}
