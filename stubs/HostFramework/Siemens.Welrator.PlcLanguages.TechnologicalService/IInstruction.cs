// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IInstruction
    {
        ILibraryParameterInfo[] LibraryParameterInfo { get; }
    }
}
