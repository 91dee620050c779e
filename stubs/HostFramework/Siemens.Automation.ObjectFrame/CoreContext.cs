// Part of the stand-in for the host framework.
using System;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Filter;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The core context of the in-memory project: looks objects up by id and runs queries over them.
    /// It is the persistence of the project, the component the host attaches to its working context.
    /// </summary>
    public class CoreContext : CorePersistence, ICoreContext, ICorePersistence
    {
        public CoreContext(CoreProject project)
        {
            Project = project;
        }

        public CoreProject Project { get; }

        public ICoreObject LookupInstance(ObjectId objectId)
        {
            return Project.AllObjects.FirstOrDefault(o => o.Id.Equals(objectId));
        }

        public ICorePersistence Persistence => this;

        public dynamic LookupInstanceByGuid(params object[] args) => Project.AllObjects.FirstOrDefault(o => o.Guid.Equals(args[0]));

        public dynamic IsReadOnly { get; set; } = false;

        public dynamic ProjectContext { get; set; }

        public IQueryExpression CreateQuery(string queryText)
        {
            return new QueryExpression(this, queryText);
        }

        public IEnumerable<ICoreObject> RootObjects => Project.Roots;

        IServiceProvider ICorePersistence.ProjectContext { get { return ProjectContext; } }
    }
}
