// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.SearchReplace.BL.SearchCore;

namespace Siemens.Automation.SearchReplace.BL
{
    public interface ISearchDataProvider
    {
        string NavigationAreaId { get; }

        IEnumerable<IDocument> GetUpdatableDocuments(IEnumerable<IBrowsable> browsables, ICancellationToken cancellationToken);

        bool TryGetField(IBrowsable browsable, string fieldNameInDocument, out IField field);
    }
}
