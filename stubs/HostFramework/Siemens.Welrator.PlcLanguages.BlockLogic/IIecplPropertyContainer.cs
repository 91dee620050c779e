// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIecplPropertyContainer : IPropertyContainer
    {
        bool IsReadOnly { get; }
        void SetReadOnly(bool readOnly);
    }
}
