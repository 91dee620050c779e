// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.HwConfiguration.Model
{
    /// <summary>The object type DeviceData of the model: its name and relations.</summary>
    public static class DeviceData
    {
        public static readonly string FullName = "Siemens.Welrator.HwConfiguration.Model.DeviceData";

        public static readonly RelationId DeviceItems = GeneratedCodeHelper.CreateRelationId(105, RelationKind.Children);
    }
}
