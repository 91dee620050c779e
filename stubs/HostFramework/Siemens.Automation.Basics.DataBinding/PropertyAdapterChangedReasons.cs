// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    [Flags]
    public enum PropertyAdapterChangedReasons
    {
        None = 0,
        TransactionBasedChange = 0x100,
        TransactionCompleted = 0x200
    }
}
