// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame.Filter;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The core context of the in-memory project: looks objects up by id or guid and runs queries over them.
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

        public override IQueryExpression CreateQuery(string queryText)
        {
            return new QueryExpression(this, queryText);
        }

        public IEnumerable<ICoreObject> RootObjects => Project.Roots;

        /// <summary>The subscriptions to changes of the project's objects.</summary>
        public override Notification.NotificationService NotificationService => Project.Notifications;

        public override ICoreContext ProjectContext => this;

        public ICoreObject[] LookupInstanceByGuid(Guid guid) => Project.AllObjects.Where(o => o.Guid == guid).ToArray<ICoreObject>();

        /// <summary>The objects the query selects.</summary>
        public ICoreObjectCollection GetCoreObjectCollection(IQueryExpression query, CollectionFlag flag = CollectionFlag.None, bool loadAll = false)
        {
            return new CoreObjectCollection(query.GetIds().Select(LookupInstance).Where(o => o != null));
        }

        public string DefaultLanguage => "en-US";

        public CoreMeta Meta { get; } = new CoreMeta();

        public ICoreObject EnvironmentRootObject => Project.Roots.FirstOrDefault();

        /// <summary>Copies the objects with their attributes and children under the target, each named uniquely among its new siblings; returns the copies.</summary>
        public ICoreObject[] CopyObjects(ICoreObject[] objects, ICoreObject target)
        {
            var copies = new List<ICoreObject>();
            foreach (CoreObject source in (objects ?? new ICoreObject[0]).OfType<CoreObject>())
            {
                CoreObject copy = Copy(source);
                (target as CoreObject)?.AddChild(copy);
                new NameService.UniqueNameService().SetUniqueValue(copy, "Name", copy.Name);
                copies.Add(copy);
            }
            return copies.ToArray();
        }

        public void DeleteObjects(ICoreObject[] objects)
        {
            foreach (ICoreObject coreObject in objects ?? new ICoreObject[0])
            {
                coreObject.Delete();
                Project.Notifications.Notify(Notification.NotificationType.SomethingChanged, Notification.ModelChangeTypes.ObjectDeleted, coreObject);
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

        private readonly CoreProject m_Project;

        public ICoreObject LookupInstance(object id)
        {
            string text = id?.ToString();
            return m_Project.AllObjects.FirstOrDefault(o => o.Id.ToString() == text && !o.IsDeleted);
        }

        public IWorkingContext WorkingContext => null;

        public ICoreObjectCollection LookupInstanceByGuid(object guid)
        {
            string text = guid?.ToString();
            return new CoreObjectCollection(m_Project.AllObjects.Where(o => o.Guid.ToString() == text && !o.IsDeleted));
        }
    }
}
