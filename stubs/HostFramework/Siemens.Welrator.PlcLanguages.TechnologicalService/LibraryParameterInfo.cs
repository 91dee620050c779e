// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>A parameter (pin) of an instruction.</summary>
    public class LibraryParameterInfo : ILibraryParameterInfo
    {
        public LibraryParameterInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
