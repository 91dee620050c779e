// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The context of the in-memory project: looks objects up by id or guid and answers queries. A query
    /// selects the objects of the types named in its DERIVED(...) clauses.
    /// </summary>
    public class CoreContext : ICoreContext, ICorePersistence, Siemens.Automation.Basics.IDlc
    {
        private readonly CoreProject m_Project;

        public CoreContext(CoreProject project)
        {
            m_Project = project;
        }

        public IEnumerable<ICoreObject> RootObjects => m_Project.Roots;

        /// <summary>The working context of the host that opened the project.</summary>
        public Siemens.Automation.Basics.IWorkingContext WorkingContext => m_Project.WorkingContext;

        public string ClassName => GetType().FullName;

        public Siemens.Automation.Basics.PreDetachResults CanUnload => Siemens.Automation.Basics.PreDetachResults.CanUnload;

        public bool Attach(Siemens.Automation.Basics.IWorkingContext workingContext) => true;

        public void PostAttach()
        {
        }

        public void PreDetach()
        {
        }

        public void Detach()
        {
        }

        public Siemens.Automation.Basics.IDlc Clone(Siemens.Automation.Basics.IWorkingContext workingContext) => this;

        public ICorePersistence Persistence => this;

        public ICoreContext ProjectContext => this;

        public bool IsReadOnly => false;

        public ICoreObject LookupInstance(ObjectId id) => m_Project.AllObjects.FirstOrDefault(o => o.Id == id);

        public ICoreObject[] LookupInstanceByGuid(Guid guid) => m_Project.AllObjects.Where(o => o.Guid == guid).ToArray<ICoreObject>();

        public IQueryExpression CreateQuery(string queryText) => new QueryExpression(queryText, this);

        public ICoreObjectCollection GetCoreObjectCollection(IQueryExpression query, CollectionFlag flag = CollectionFlag.None, bool loadAll = false)
        {
            string[] types = Regex.Matches(query.Text ?? string.Empty, @"DERIVED\((\w+)\)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            IEnumerable<ICoreObject> start = query.StartObjects != null ? query.StartObjects.SelectMany(o => o is CoreObject c ? c.Descendants() : Enumerable.Empty<CoreObject>()) : m_Project.AllObjects;
            return new CoreObjectCollection(start.Where(o => types.Any(t => o.IsTypeOf(t))));
        }
    }
}
