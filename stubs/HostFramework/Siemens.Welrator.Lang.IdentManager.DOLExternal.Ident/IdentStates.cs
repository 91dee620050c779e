// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public enum IdentStates
    {
        NOT_EXIST,
        EXIST,
        Availability,
        Empty,
        Undefined
    }
}
