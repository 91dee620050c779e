// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public class StateFactory
    {
        public static dynamic CreateEngineeringStateInstance(params object[] args) => new EngineeringState();
    }
}
