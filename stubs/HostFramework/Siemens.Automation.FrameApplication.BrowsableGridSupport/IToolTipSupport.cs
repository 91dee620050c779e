// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public interface IToolTipSupport
    {
    }
}
