// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainModel
{
    /// <summary>The operating mode of a controller as read online.</summary>
    public enum OnlineOperatingMode
    {
        Unknown,
        Stop,
        Run,
        Transitioning
    }
}
