// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A query of the in-memory project: its text, start objects and parameters.</summary>
    public class QueryExpression : IQueryExpression
    {
        private readonly CoreContext m_Context;

        public QueryExpression(string text, CoreContext context)
        {
            Text = text;
            m_Context = context;
        }

        public string Text { get; }

        public IList<ICoreObject> StartObjects { get; set; }

        public IDictionary<string, QueryParameter> Parameters { get; } = new QueryParameters();

        public IList<ObjectId> GetIds() => m_Context.GetCoreObjectCollection(this).Select(o => o.Id).ToList();

        private class QueryParameters : Dictionary<string, QueryParameter>, IDictionary<string, QueryParameter>
        {
            QueryParameter IDictionary<string, QueryParameter>.this[string key]
            {
                get
                {
                    if (!TryGetValue(key, out QueryParameter parameter))
                    {
                        this[key] = parameter = new QueryParameter();
                    }
                    return parameter;
                }
                set { this[key] = value; }
            }
        }
    }
}
