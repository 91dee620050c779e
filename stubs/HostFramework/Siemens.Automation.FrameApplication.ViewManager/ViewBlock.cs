// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public class ViewBlock
    {
        public dynamic UpdateToolbar(params object[] args) => null;
    }
}
