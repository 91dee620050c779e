// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.SearchReplace.BL.SearchCore
{
    public interface IField
    {
        string Name { get; }
        MultiLanguageString Value { get; }
    }
}
