// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface ICompileMessage
    {
        bool Error { get; }
        MultiLanguageString Description { get; }
    }
}
