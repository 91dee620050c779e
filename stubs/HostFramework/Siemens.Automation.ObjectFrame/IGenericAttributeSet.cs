// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>An attribute set read and written by attribute name.</summary>
    public interface IGenericAttributeSet
    {
        object GetAttribute(string name);
        void SetAttribute(string name, object value);

        dynamic SetAttribute(params object[] args);

        dynamic GetAttribute(params object[] args);

        dynamic GetAttribute(object p0);

        void SetAttribute(object p0, object p1);
    }
}
