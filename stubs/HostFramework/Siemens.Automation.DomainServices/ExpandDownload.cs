// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.DomainServices
{
    public class ExpandDownload
    {
    }
}
