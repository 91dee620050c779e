// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IAttributeAccess
    {
        T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode);
        T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode, T defaultValue);
        object GetGenericAttribute(string attributePath, AttributeAccessCode accessCode);
        IArrayAccess<T> GetArrayAttribute<T>(string name, AttributeAccessCode accessCode);
        ITypeAttributeInfo GetTypeAttribute(string name);
        void SetAnyAttribute(string name, object value);

        AttributeAccessCode SetAnyAttribute<T>(string attributeName, T value);

        void SetAnyAttribute<T>(string attributeName, T value, AttributeAccessCode accessCode);

        ConfigAttributeProperties GetAttributeProperties(string name);
    }
}
