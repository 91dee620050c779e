// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The object type EAMTZTagTableData of the model: its name and relations.</summary>
    public static class EAMTZTagTableData
    {
        public static readonly string FullName = "Siemens.Welrator.Lang.Model.Blocks.EAMTZTagTableData";
    }
}
