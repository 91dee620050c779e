// Part of the stand-in for the host framework.
using System;
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>An attribute set read and written by attribute name.</summary>
    public interface IGenericAttributeSet
    {
        object GetAttribute(string name);
        void SetAttribute(string name, object value);

        dynamic SetAttribute(params object[] args);
    }
}
