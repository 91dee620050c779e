// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IFilterElement
    {
        /// <summary>The type GUID of the library element chosen in the add-new dialog.</summary>
        Guid TypeGUID { get; }
    }
}
