// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Bl.Mapper
{
    public class EnvironmentException : Exception
    {
        public EnvironmentException()
        {
        }

        public EnvironmentException(params object[] args)
        {
        }
    }
}
