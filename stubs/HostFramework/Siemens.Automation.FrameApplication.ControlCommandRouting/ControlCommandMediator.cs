// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.ControlCommandRouting
{
    public class ControlCommandMediator
    {
        public ControlCommandMediator()
        {
        }

        public ControlCommandMediator(params object[] args)
        {
        }

    }
}
