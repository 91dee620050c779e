// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.ProgUnit
{
    /// <summary>The object type UnitData of the model: its name and relations.</summary>
    public static class UnitData
    {
        public static readonly string FullName = "Siemens.Welrator.Lang.Model.ProgUnit.UnitData";
    }
}
