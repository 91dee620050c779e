// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Collections.Generic
{
    public class AccessLevelEditor
    {
    }
}
