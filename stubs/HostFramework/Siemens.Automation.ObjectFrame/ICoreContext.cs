// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Filter;
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The objects loaded so far, by id, and the queries over them.</summary>
    public interface ICoreContext
    {
        ICoreObject LookupInstance(ObjectId objectId);
        ICorePersistence Persistence { get; }
        IQueryExpression CreateQuery(string queryText);

        dynamic LookupInstanceByGuid(params object[] args);
    }
}
