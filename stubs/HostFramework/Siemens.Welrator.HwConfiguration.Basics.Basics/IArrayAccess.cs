// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IArrayAccess<T>
    {
        int Length { get; }
        T this[int index] { get; }
    }
}
