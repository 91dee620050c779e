// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IIntellisenseSupport
    {

        dynamic SolutionProvider { get; set; }

        dynamic Keywords { get; set; }
    }
}
