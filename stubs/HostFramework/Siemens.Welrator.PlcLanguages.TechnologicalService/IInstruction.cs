// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>An instruction of a library: its parameters in pin order.</summary>
    public interface IInstruction
    {
        ILibraryParameterInfo[] LibraryParameterInfo { get; }
    }
}
