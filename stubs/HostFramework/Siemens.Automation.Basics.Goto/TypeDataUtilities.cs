// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.Basics.Goto
{
    public class TypeDataUtilities
    {
        public static dynamic IsPlainStruct(params object[] args) => null;
    }
}
