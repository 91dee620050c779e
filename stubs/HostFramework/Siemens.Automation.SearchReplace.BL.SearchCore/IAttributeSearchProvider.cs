// Part of the stand-in for the host framework.

namespace Siemens.Automation.SearchReplace.BL.SearchCore
{
    public interface IAttributeSearchProvider
    {
        IDocument GetDocument(ICancellationToken cancellationToken);
    }
}
