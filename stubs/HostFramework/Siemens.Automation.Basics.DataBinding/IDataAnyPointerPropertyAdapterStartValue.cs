// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IDataAnyPointerPropertyAdapterStartValue
    {
        bool IsAdressOrNameForOptimizedDB { get; }
        bool IsSymbolic { get; }
        bool ContainsIdent { get; }
        string GetAdress();
    }
}
