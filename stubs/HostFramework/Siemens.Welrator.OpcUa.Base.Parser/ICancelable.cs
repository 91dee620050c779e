// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public interface ICancelable
    {
    }
}
