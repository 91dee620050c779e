// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface IMetaInfo
    {
        ObjectType GetObjectType(string typeId);
    }
}
