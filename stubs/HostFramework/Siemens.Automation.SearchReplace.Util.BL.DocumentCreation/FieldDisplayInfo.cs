// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public class FieldDisplayInfo
    {
        public FieldDisplayInfo(MultilingualText path, object icon)
        {
            Path = path;
            Icon = icon;
        }

        public MultilingualText Path { get; }

        public object Icon { get; }
    }
}
