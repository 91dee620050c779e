// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>The state of a value, ordered by severity.</summary>
    public enum ErrorState
    {
        None = 0,
        NoError = None,
        Ok = None,
        Fine = None,
        Information = 1,
        Warning = 2,
        Error = 3,
        Invalid = 4
    }
}
