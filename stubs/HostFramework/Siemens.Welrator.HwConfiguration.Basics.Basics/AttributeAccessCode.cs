// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The outcome of an attribute access; it starts as AccessOK.</summary>
    public class AttributeAccessCode
    {
        public enum AccessCode
        {
            AccessOK,
            AccessDenied
        }

        public AccessCode Code { get; set; }

        public bool IsOkay => Code == AccessCode.AccessOK;

        public void Reset()
        {
            Code = AccessCode.AccessOK;
        }
    }
}
