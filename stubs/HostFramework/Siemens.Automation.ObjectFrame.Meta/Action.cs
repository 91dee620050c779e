// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.ObjectFrame.Meta
{
    public enum Action
    {
        None,
        Copy,
        ApplyConfiguration,
        DeleteAll,
        Move,
        CopyAndPaste = Copy,
        TOApplyConfiguration = ApplyConfiguration
    }
}
