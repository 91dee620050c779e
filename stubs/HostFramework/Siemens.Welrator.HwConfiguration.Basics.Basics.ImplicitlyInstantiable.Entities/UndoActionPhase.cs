// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities
{
    public class UndoActionPhase
    {
        public static dynamic Executing { get; set; }
    }
}
