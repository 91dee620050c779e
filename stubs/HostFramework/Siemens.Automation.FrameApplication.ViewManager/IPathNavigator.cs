// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IPathNavigator
    {
        void Create(IBrowsable browsable);
    }
}
