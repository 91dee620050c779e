// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The controller type S7ControllerTargetData: a controller target (a project file may give a controller this type).</summary>
    public class S7ControllerTargetData : Siemens.Automation.DomainModel.Plc
    {
    }
}
