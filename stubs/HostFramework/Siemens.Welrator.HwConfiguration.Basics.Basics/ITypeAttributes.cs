// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ITypeAttributes : Siemens.Welrator.HwConfiguration.Basics.Meta.IConfigObjectTypeInfo
    {
        ITypeAttributeInfo GetTypeAttribute(string name);
    }
}
