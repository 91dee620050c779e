// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.XRef.Data
{
    public class ReferenceInfo
    {
    }
}
