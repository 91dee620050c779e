// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The few configuration values of a controller that are read without loading it fully.</summary>
    public interface ILeanConfigObject
    {
        OperationalMode OperationalMode { get; }
    }
}
