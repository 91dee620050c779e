// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>A parameter of a call changed.</summary>
    public class ParameterChangedArgs : EventArgs
    {
        public ParameterChangedArgs(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
