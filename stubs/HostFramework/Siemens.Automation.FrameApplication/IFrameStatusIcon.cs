// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.FrameApplication
{
    public interface IFrameStatusIcon
    {
        void SetFrameStatusIconPropertyAdapter(string frameId, IPropertyAdapter statusIconPropertyAdapter);
    }
}
