// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IFilterElement
    {
        Guid TypeGUID { get; }
    }
}
