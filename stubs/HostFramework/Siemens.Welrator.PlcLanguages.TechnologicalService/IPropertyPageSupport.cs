// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IPropertyPageSupport
    {
        dynamic GetIntellisenseSupport(params object[] args);
        dynamic GetRequired(params object[] args);
    }
}
