// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public interface IGenericAttributeSet
    {
        dynamic GetAttribute(params object[] args);
        dynamic SetAttribute(params object[] args);
    }
}
