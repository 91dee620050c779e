// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.Actions
{
    /// <summary>The object type DataBlockData of the model: its name and relations.</summary>
    public static class DataBlockData
    {
        public static readonly string FullName = "Siemens.Welrator.HwConfiguration.Basics.Basics.Actions.DataBlockData";

    }
}
