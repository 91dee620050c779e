// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A query over the core objects of a context.</summary>
    public interface IQueryExpression
    {
        /// <summary>The objects the query starts from; all objects of the context if not set.</summary>
        IList<ICoreObject> StartObjects { get; set; }

        /// <summary>Named values the query text refers to.</summary>
        IDictionary<string, QueryParameter> Parameters { get; }

        IList<ObjectId> GetIds();

        string Text { get; }
    }
}
