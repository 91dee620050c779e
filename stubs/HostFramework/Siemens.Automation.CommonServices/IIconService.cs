// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Siemens.Automation.CommonServices
{
    public interface IIconService
    {
        ImageResourceBitmap Inactive(Siemens.Automation.Basics.ImageResource image);
    }
}
