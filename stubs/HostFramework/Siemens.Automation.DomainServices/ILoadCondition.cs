// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.DomainServices
{
    /// <summary>A condition the load (download) dialog asks about before it loads a device.</summary>
    public interface ILoadCondition
    {
        SetConditionStatus SetCondition(string conditionName, ILoadConnection loadConnection, ILoadConditionHelper loadConditionHelper, NameObjectCollection args);
        DoActionStatus DoAction(string conditionName, ILoadConnection loadConnection, NameObjectCollection args);
        void Dispose();
    }
}
