// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The stored project behind a core context.</summary>
    public interface ICorePersistence : IServiceProvider
    {
        IQueryExpression CreateQuery(string queryText);

        bool IsReadOnly { get; }

        ICoreContext ProjectContext { get; }

        CoreTransaction BeginTransaction();
    }
}
