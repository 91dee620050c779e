// Part of the stand-in for the host framework.

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public static class CommonFieldIconFactory
    {
        public static object CreateForGeneralTextField() => "GeneralTextField";
    }
}
