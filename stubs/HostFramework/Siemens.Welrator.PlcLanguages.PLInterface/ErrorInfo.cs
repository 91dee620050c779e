// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.PLInterface
{
    public class ErrorInfo
    {

        public string HelpId { get; set; }

        public object[] Params { get; set; }
    }
}
