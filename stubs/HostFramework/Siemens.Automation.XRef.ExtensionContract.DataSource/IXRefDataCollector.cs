// Part of the stand-in for the host framework.

namespace Siemens.Automation.XRef.ExtensionContract.DataSource
{
    public interface IXRefDataCollector
    {
    }
}
