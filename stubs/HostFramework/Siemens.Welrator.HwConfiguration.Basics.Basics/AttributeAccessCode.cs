// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The outcome of an attribute access: its code, read after the access.</summary>
    public class AttributeAccessCode
    {
        public enum AccessCode
        {
            ACCESS_CODE_NONE,
            Success,
            AttributeAccessOk,
            AttributeAccessNotAvailable
        }

        public AccessCode Code { get; set; }

        public bool IsOkay => Code != AccessCode.AttributeAccessNotAvailable;

        public void Reset()
        {
            Code = AccessCode.ACCESS_CODE_NONE;
        }
    }
}
