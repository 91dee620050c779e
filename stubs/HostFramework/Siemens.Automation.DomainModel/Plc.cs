// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainModel
{
    /// <summary>The type a project file gives a controller: a controller target.</summary>
    public class Plc : ControllerTargetData
    {
    }
}
