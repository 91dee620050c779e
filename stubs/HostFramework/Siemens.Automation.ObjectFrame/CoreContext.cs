// Part of the stand-in for the host framework.
using System;
using System.Linq;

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

        public ICoreObject LookupInstanceByGuid(object guid)
        {
            string text = guid?.ToString();
            return m_Project.AllObjects.FirstOrDefault(o => o.Guid.ToString() == text && !o.IsDeleted);
        }
    }
}
