// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.GlobalSearch
{
    public static class SplSearchCommandHandler
    {
    }
}
