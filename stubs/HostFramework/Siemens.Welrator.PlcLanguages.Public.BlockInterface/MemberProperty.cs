// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public enum MemberProperty
    {
        Value,
        DisplayValue,
        Attributes,

        Name,

        Visible,

        Write
    }
}
