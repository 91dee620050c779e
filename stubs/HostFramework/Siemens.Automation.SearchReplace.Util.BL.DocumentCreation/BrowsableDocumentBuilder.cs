// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.SearchReplace.BL.SearchCore;
using System.Linq;

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    /// <summary>Collects the search fields of an object into one document.</summary>
    public class BrowsableDocumentBuilder
    {
        private readonly List<IField> m_Fields = new List<IField>();

        public BrowsableDocumentBuilder(IBrowsable browsable)
        {
            Browsable = browsable;
        }

        public IBrowsable Browsable { get; }

        public void AddAggregatedDocument(IDocument document)
        {
            if (document != null)
            {
                m_Fields.AddRange(document.GetSearchRelevantFields());
            }
        }

        public void AddField(IField field)
        {
            if (field != null)
            {
                m_Fields.Add(field);
            }
        }

        public IDocument Build() => new Document(m_Fields.ToList());

        private class Document : IDocument
        {
            private readonly List<IField> m_Fields;

            public Document(List<IField> fields)
            {
                m_Fields = fields;
            }

            public IEnumerable<IField> GetSearchRelevantFields() => m_Fields;
        }
    }
}
