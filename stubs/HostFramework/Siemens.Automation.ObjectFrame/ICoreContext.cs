// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The objects loaded so far, by id, and the queries over them.</summary>
    public interface ICoreContext : IServiceProvider
    {
        ICoreObject LookupInstance(ObjectId objectId);
        ICorePersistence Persistence { get; }
        IQueryExpression CreateQuery(string queryText);

        dynamic LookupInstanceByGuid(params object[] args);

        IEnumerable<ICoreObject> RootObjects { get; }

        ICoreObject[] CopyObjects(ICoreObject[] objects, ICoreObject target);

        void DeleteObjects(ICoreObject[] objects);

        string DefaultLanguage { get; }

        CoreMeta Meta { get; }

        IWorkingContext WorkingContext { get; }

        ICoreObject EnvironmentRootObject { get; }

        ICoreObject[] LookupInstanceByGuid(Guid guid);

        ICoreObjectCollection GetCoreObjectCollection(IQueryExpression query, CollectionFlag flag = CollectionFlag.None, bool loadAll = false);

        ICoreObject LookupInstance(object id);

        ICoreObjectCollection LookupInstanceByGuid(object guid);
    }
}
