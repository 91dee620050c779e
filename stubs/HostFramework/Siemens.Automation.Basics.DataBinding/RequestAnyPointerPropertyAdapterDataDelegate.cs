// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public delegate string RequestAnyPointerPropertyAdapterDataDelegate(IDataAnyPointerPropertyAdapter sender, out bool forceReplace);
}
