// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public enum PropertyChangedReason
    {
        PropertyValueChanged,
        EnableStateChanged
    }
}
