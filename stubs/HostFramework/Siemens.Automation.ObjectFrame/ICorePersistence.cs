// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Automation.ObjectFrame.Filter;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The stored project behind a core context.</summary>
    public interface ICorePersistence
    {
        IQueryExpression CreateQuery(string queryText);
        bool IsReadOnly { get; }

        ICoreContext ProjectContext { get; }
    }
}
