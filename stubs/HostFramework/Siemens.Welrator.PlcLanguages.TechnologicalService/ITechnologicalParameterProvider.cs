// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ITechnologicalParameterProvider
    {

        IEnumerable<IPropertyAdapter> Parameters { get; }
    }
}
