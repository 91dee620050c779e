// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Bl.Online
{
    public interface IDataService
    {
    }
}
