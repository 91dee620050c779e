// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ILeanConfigObject : IConfigBase
    {
        T GetAttributeLean<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue);
        new IConfigBase ConfigObject { get; }
        new IAttributeAccess AttributeAccess { get; }
        dynamic AcfManager { get; }

        OperationalMode OperationalMode { get; }
    }
}
