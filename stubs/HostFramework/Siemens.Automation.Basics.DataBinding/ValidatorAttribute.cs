// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class ValidatorAttribute : Attribute
    {
        public ValidatorAttribute(Type validatorType)
        {
            ValidatorType = validatorType;
        }

        public Type ValidatorType { get; }
    }
}
