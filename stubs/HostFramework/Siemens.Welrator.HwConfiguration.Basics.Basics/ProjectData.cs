// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public static class ProjectData
    {
        public const string FullName = "Siemens.Welrator.HwConfiguration.Basics.Basics.ProjectData";
    }
}
