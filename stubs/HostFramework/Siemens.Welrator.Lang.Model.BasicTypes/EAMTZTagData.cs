// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    /// <summary>The object type EAMTZTagData of the model: its name and relations.</summary>
    public static class EAMTZTagData
    {
        public static readonly string FullName = "Siemens.Welrator.Lang.Model.BasicTypes.EAMTZTagData";

        public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);
    }
}
