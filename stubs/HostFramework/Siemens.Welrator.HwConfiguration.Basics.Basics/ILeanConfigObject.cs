// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A configuration view that reads single attributes cheaply.</summary>
    public interface ILeanConfigObject : IConfigBase
    {
        T GetAttributeLean<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue);
    }
}
