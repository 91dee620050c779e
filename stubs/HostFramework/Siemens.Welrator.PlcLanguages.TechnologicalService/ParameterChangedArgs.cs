// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public class ParameterChangedArgs : EventArgs
    {
        public string ParameterName { get; set; }

        public ParameterChangedArgs(string parameterName)
        {
            ParameterName = parameterName;
        }
    }
}
