// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>Reads, writes and removes attributes of an object under conversion.</summary>
    public interface IConverterSupport
    {
        object GetAttribute(ICoreObject coreObject, string attributeName, string attributeSetName);
        void SetAttribute(ICoreObject coreObject, string attributeName, string attributeSetName, object value);
        void RemoveAttribute(ICoreObject coreObject, string attributeName, string attributeSetName);
    }
}
