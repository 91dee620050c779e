// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreContext
    {
        ICoreObject LookupInstance(object id);
        ICoreObjectCollection LookupInstanceByGuid(object guid);
        ICoreObject[] CopyObjects(ICoreObject[] objects, ICoreObject target);
        void DeleteObjects(ICoreObject[] objects);
        string DefaultLanguage { get; }
        CoreMeta Meta { get; }
        ICorePersistence Persistence { get; }
        IWorkingContext WorkingContext { get; }
        ICoreObject EnvironmentRootObject { get; }
    }
}
