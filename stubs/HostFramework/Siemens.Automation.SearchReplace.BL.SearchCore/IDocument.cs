// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.SearchReplace.BL.SearchCore
{
    public interface IDocument
    {
        IEnumerable<IField> GetSearchRelevantFields();
    }
}
