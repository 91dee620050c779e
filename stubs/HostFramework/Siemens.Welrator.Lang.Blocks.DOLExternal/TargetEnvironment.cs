// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Blocks.DOLExternal
{
    public enum TargetEnvironment
    {
        None,
        OFCR,
        OFOP,
        OFTE
    }
}
