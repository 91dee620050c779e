// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public enum MessageClass
    {
        Information,
        Warning,
        Error,

        InternErr,

        ProMessg
    }
}
