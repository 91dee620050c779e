// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.TagService
{
    public interface IAutoCompletionService
    {
    }
}
