// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public enum PreDetachResults
    {
        CanUnload,
        NoObjection,
        Objection,
        CanDetach,
        Success,
        Ok
    }
}
