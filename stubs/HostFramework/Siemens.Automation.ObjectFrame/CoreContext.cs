// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The context of an in-memory project: looks its objects up by id or guid.</summary>
    public class CoreContext : ICoreContext
    {
        private readonly CoreProject m_Project;

        public CoreContext(CoreProject project)
        {
            m_Project = project;
        }

        public ICoreObject LookupInstance(object id)
        {
            string text = id?.ToString();
            return m_Project.AllObjects.FirstOrDefault(o => o.Id.ToString() == text && !o.IsDeleted);
        }

        public string DefaultLanguage => "en-US";

        public CoreMeta Meta { get; } = new CoreMeta();

        public ICorePersistence Persistence { get; } = new CorePersistence();

        public IWorkingContext WorkingContext => null;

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
    }
}
