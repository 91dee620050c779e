// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CoreTextAttribute : Attribute
    {
        public static dynamic CreateInstance(params object[] args) => null;
        public dynamic DefaultText { get; set; }
        public dynamic GetCategory(params object[] args) => null;
        public dynamic UseCategory(params object[] args) => null;
    }
}
