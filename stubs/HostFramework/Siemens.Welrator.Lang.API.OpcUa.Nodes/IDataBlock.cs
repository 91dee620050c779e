// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.OpcUa.Nodes
{
    public interface IDataBlock
    {
        dynamic CoreObject { get; set; }
        dynamic SetExpandoBlockAttribute(params object[] args);
    }
}
