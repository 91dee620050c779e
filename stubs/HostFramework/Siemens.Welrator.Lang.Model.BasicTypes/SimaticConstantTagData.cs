// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    /// <summary>The object type of a constant tag.</summary>
    public static class SimaticConstantTagData
    {
        public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);
    }
}
