// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class CoreObjectSelection
    {
        public dynamic SelectedObject { get; set; }
        public dynamic SelectionParent { get; set; }
    }
}
