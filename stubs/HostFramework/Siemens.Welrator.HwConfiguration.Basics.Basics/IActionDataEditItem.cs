// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IActionDataEditItem
    {
        void AddPropertyAdapterRequest(string name, object value);
    }
}
