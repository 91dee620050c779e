// Part of the stand-in for the host framework.
using System;
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The outcome of an attribute access; it starts as AccessOK.</summary>
    public class AttributeAccessCode
    {
        public enum AccessCode
        {
            AccessOK
        }

        public AccessCode Code { get; set; }
    }
}
