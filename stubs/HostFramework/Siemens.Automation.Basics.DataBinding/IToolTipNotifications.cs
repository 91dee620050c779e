// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IToolTipNotifications<T> where T : EventArgs
    {
        event EventHandler<T> ToolTipInfoRequest;
    }
}
