// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    [Flags]
    public enum GridParts
    {
        None,
        RowHeader,
        Body,
        OutOfBody,
        Column,
        RowHeaders,
        BodyRows
    }
}
