// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities
{
    /// <summary>Attributes of a block kept as expando data.</summary>
    public enum BlockAttribute
    {
        VisibilityOnHmi,
        WriteProtection
    }
}
