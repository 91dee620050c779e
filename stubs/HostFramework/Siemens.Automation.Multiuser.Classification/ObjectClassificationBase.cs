// Part of the stand-in for the host framework.

namespace Siemens.Automation.Multiuser.Classification
{
    public abstract class ObjectClassificationBase
    {
    }
}
