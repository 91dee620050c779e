// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel
{
    public interface IExternalPropertyContainer
    {
        IPropertyAdapter this[string propertyName] { get; }
    }
}
