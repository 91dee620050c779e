// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public static class CoreObjectExtensions
    {
        public static dynamic GetName(params object[] args) => null;
    }
}
