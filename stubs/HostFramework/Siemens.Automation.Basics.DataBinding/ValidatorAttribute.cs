// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ValidatorAttribute : Attribute
    {
    }
}
