// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class DataTypeConverter
    {
        public static dynamic Convert(params object[] args) => null;
    }
}
