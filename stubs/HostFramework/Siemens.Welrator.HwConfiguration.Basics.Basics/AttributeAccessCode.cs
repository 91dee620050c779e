// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The outcome of an attribute access; it starts as AccessOK.</summary>
    public class AttributeAccessCode
    {
        public enum AccessCode
        {
            AccessOK,
            AccessDenied,
        ACCESS_CODE_NONE,
        Success,
        AttributeAccessOk,
        AttributeAccessNotAvailable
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
