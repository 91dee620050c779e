// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>Reads and writes the attributes of a configuration object by name.</summary>
    public interface IAttributeAccess
    {
        T GetAnyAttribute<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue);
        T GetAnyAttribute<T>(string attributeName, AttributeAccessCode accessCode);
        void SetAnyAttribute<T>(string attributeName, T value);
        void SetAnyAttribute<T>(string attributeName, T value, AttributeAccessCode accessCode);
    }
}
