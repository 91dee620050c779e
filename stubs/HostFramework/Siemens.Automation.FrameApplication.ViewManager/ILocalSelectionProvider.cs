// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface ILocalSelectionProvider
    {
        void SetSelection(object anchor, object primary, object[] selection);
    }
}
