// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public interface IIconService
    {
        ImageResourceBitmap Inactive(Siemens.Automation.Basics.ImageResource image);

        dynamic Merge(params object[] args);

        dynamic Inactive(object p0);
    }
}
