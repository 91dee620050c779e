// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public static class ApplicationCommandArgsCollection
    {
        public const string KeyGenericBrowserId = "GenericBrowserId";
    }
}
