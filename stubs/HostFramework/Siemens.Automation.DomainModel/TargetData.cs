// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainModel
{
    /// <summary>The object type of a device's target (a controller, a PC station ...).</summary>
    public class TargetData : Siemens.Automation.ObjectFrame.CoreTarget
    {
    }
}
