// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using System.Linq;

namespace Siemens.Automation.SearchReplace.BL.SearchCore
{
    /// <summary>The search provider of an object's own attributes: here a document without fields.</summary>
    public static class SearchProviderFactory
    {
        public static IAttributeSearchProvider CreateAttributeSearchProvider(IBrowsable browsable) => new AttributeSearchProvider();

        public static bool TryGetField(IBrowsable browsable, string fieldName, object context, out IField field)
        {
            field = null;
            return false;
        }

        private class AttributeSearchProvider : IAttributeSearchProvider
        {
            public IDocument GetDocument(ICancellationToken cancellationToken) => new EmptyDocument();
        }

        private class EmptyDocument : IDocument
        {
            public IEnumerable<IField> GetSearchRelevantFields() => Enumerable.Empty<IField>();
        }
    }
}
