// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.PLInterface
{
    public struct ErrorInfo
    {
        public string HelpId { get; set; }

        public object[] Params { get; set; }
    }
}
