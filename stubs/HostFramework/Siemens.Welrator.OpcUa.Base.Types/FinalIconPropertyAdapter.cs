// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class FinalIconPropertyAdapter
    {
    }
}
