// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>The engineering state the factory makes: its mode is off until set.</summary>
    public class EngineeringState : Parser.IEngineeringState
    {
        public dynamic ModeActive { get; set; } = false;
    }
}
