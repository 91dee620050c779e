// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreContext
    {
        ICoreObject LookupInstance(object id);
        ICoreObject LookupInstanceByGuid(object guid);
    }
}
