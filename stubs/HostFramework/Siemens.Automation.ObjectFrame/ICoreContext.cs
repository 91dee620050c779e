// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreContext
    {
        IEnumerable<ICoreObject> RootObjects { get; }
        ICorePersistence Persistence { get; }
        ICoreObject LookupInstance(ObjectId id);
        ICoreObject[] LookupInstanceByGuid(Guid guid);
        IQueryExpression CreateQuery(string queryText);
        ICoreObjectCollection GetCoreObjectCollection(IQueryExpression query, CollectionFlag flag = CollectionFlag.None, bool loadAll = false);
    }
}
