// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Automation.ObjectFrame.Meta;
using System.Text.RegularExpressions;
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
    public class CoreContext : CorePersistence, ICoreContext, ICorePersistence, Siemens.Automation.Basics.IDlc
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

        public bool IsReadOnly => false;

        public new ICoreContext ProjectContext => this;

        public IQueryExpression CreateQuery(string queryText)
        {
            return new QueryExpression(this, queryText);
        }

        public IEnumerable<ICoreObject> RootObjects => Project.Roots;


        private readonly CoreProject m_Project;

        public ICoreObject LookupInstance(object id)
        {
            string text = id?.ToString();
            return m_Project.AllObjects.FirstOrDefault(o => o.Id.ToString() == text && !o.IsDeleted);
        }

        public string DefaultLanguage => "en-US";

        public CoreMeta Meta { get; } = new CoreMeta();

        public ICoreObject EnvironmentRootObject => m_Project.Roots.FirstOrDefault();

        /// <summary>Copies the objects with their attributes and children under the target; returns the copies.</summary>
        public ICoreObject[] CopyObjects(ICoreObject[] objects, ICoreObject target)
        {
            var copies = new List<ICoreObject>();
            foreach (CoreObject source in (objects ?? new ICoreObject[0]).OfType<CoreObject>())
            {
                CoreObject copy = Copy(source);
                (target as CoreObject)?.AddChild(copy);
                copies.Add(copy);
            }
            return copies.ToArray();
        }

        public void DeleteObjects(ICoreObject[] objects)
        {
            foreach (ICoreObject coreObject in objects ?? new ICoreObject[0])
            {
                coreObject.Delete();
            }
        }

        private static CoreObject Copy(CoreObject source)
        {
            var copy = new CoreObject(source.TypeName, source.Name);
            foreach (KeyValuePair<string, object> attribute in source.Attributes)
            {
                copy.SetAttribute(attribute.Key, attribute.Value);
            }
            foreach (CoreObject child in source.Children)
            {
                copy.AddChild(Copy(child));
            }
            return copy;
        }

        public ICoreObjectCollection LookupInstanceByGuid(object guid)
        {
            string text = guid?.ToString();
            return new CoreObjectCollection(m_Project.AllObjects.Where(o => o.Guid.ToString() == text && !o.IsDeleted));
        }

        public ICoreObject[] LookupInstanceByGuid(Guid guid) => m_Project.AllObjects.Where(o => o.Guid == guid).ToArray<ICoreObject>();

        public ICoreObjectCollection GetCoreObjectCollection(IQueryExpression query, CollectionFlag flag = CollectionFlag.None, bool loadAll = false)
        {
            string[] types = Regex.Matches(query.Text ?? string.Empty, @"DERIVED\((\w+)\)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            IEnumerable<ICoreObject> start = query.StartObjects != null ? query.StartObjects.SelectMany(o => o is CoreObject c ? c.Descendants() : Enumerable.Empty<CoreObject>()) : m_Project.AllObjects;
            return new CoreObjectCollection(start.Where(o => types.Any(t => o.IsTypeOf(t))));
        }
    }
}
