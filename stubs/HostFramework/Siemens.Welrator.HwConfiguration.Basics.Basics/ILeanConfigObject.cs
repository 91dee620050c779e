// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The light-weight configuration view of a hardware object.</summary>
    public interface ILeanConfigObject : IConfigBase
    {
    }
}
