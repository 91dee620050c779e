// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class BlockAttribute : Attribute
    {
        public static dynamic VisibilityOnHmi { get; set; }
        public static dynamic WriteProtection { get; set; }
    }
}
