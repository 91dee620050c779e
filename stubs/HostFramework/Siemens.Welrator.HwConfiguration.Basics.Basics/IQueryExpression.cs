// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IQueryExpression
    {
        string Text { get; }
        IList<ICoreObject> StartObjects { get; set; }
        IDictionary<string, QueryParameter> Parameters { get; }
        IList<ObjectId> GetIds();
    }
}
