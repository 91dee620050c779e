// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface ICorePersistence
    {
        ICoreContext ProjectContext { get; }
        bool IsReadOnly { get; }
        IQueryExpression CreateQuery(string queryText);
    }
}
