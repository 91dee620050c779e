// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.ObjectFrame.Events
{
    public delegate void CoreObjectEventHandler(object sender, CoreObjectEventArgs e);
}
