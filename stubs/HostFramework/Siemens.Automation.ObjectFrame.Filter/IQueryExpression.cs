// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Filter
{
    /// <summary>A query over the core objects of a context.</summary>
    public interface IQueryExpression
    {
        /// <summary>The objects the query starts from; all objects of the context if not set.</summary>
        IList<ICoreObject> StartObjects { get; set; }

        IList<ObjectId> GetIds();
    }
}
