// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Bl.Online
{
    public interface IDataService
    {
    }
}
