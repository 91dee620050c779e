// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatter
    {
        dynamic GetVersionIndependentReadAccess(params object[] args);
        dynamic State { get; set; }
    }
}
