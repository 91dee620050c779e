// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Filter;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The core context of the in-memory project: looks objects up by id and runs queries over them.
    /// It is a component of the working context the host attaches it to.
    /// </summary>
    public class CoreContext : ICoreContext, ICorePersistence, IDlc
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

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach()
        {
        }

        public void PreDetach()
        {
        }

        public void Detach()
        {
            WorkingContext = null;
        }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        public IEnumerable<ICoreObject> RootObjects => Project.Roots;
    }
}
