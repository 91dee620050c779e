// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ILinkNavigator
    {
        IEvvazaCoreObjectCollection GetObjects(ICoreObject coreObject, string navigatorName, string query);
    }
}
