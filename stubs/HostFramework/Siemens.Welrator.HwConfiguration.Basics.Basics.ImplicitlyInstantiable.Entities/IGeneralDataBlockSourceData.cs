// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities
{
    public interface IGeneralDataBlockSourceData
    {
        dynamic OfType { get; set; }
        dynamic Type { get; set; }
    }
}
