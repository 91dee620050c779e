// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel
{
    public class EngineeringExceptionFactory
    {
        public static dynamic ArgumentNullException(params object[] args) => null;
        public static dynamic ArgumentNullOrEmptyException(params object[] args) => null;
    }
}
