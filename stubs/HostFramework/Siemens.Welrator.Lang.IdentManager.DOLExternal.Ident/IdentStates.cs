// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public enum IdentStates
    {
        ReferenceToConstantData,
        IndirectAccess,
        UnspecifiedValue,
        Empty,
        Undefined,
        IdentFree,
        NOT_EXIST,
        EXIST,
        Availability
    }
}
