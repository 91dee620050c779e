// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.WindowManager
{
    public enum SessionReason
    {
        None,
        BeginRestoreFromEndSession,
        RecomputationRestoration,
        Creation,
        Create
    }
}
