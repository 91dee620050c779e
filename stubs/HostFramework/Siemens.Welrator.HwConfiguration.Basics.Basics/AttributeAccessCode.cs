// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The outcome of an attribute access; it starts as AccessOK (no error, whichever spelling the parts use).</summary>
    public class AttributeAccessCode
    {
        public enum AccessCode
        {
            AccessOK,
            AccessDenied,
        AttributeAccessNotAvailable,
        ACCESS_CODE_NONE = AccessOK,
        Success = AccessOK,
        AttributeAccessOk = AccessOK
    }

        public AccessCode Code { get; set; }

        public bool IsOkay { get; set; } = true;

        public void Reset()
        {
            Code = AccessCode.AccessOK;
            IsOkay = true;
        }
    }
}
