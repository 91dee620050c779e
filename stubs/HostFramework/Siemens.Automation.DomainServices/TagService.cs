// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;

namespace Siemens.Automation.DomainServices
{
    /// <summary>The tag service of the project: the tags of a controller and the tag behind a core object.</summary>
    public class TagService : IDlc, IServiceProvider, ITagService
    {
        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;

        public bool IsDefaultTagTable(ICoreObject tagTable) => (tagTable as CoreObject)?.Name == "Default tag table";

        /// <summary>All tags below the controller (the tag type is not told apart).</summary>
        public IList FindControllerTargetTags(ICoreObject controllerTarget, object tagType)
        {
            var tags = new List<CoreObject>();
            Collect(controllerTarget as CoreObject, tags);
            return tags;
        }

        public dynamic FindControllerTargetTags(params object[] args) => FindControllerTargetTags(args.Length > 0 ? args[0] as ICoreObject : null, args.Length > 1 ? args[1] : null);

        /// <summary>The tags below the controller with the given name.</summary>
        public IList FindControllerTargetTagsByName(object p0, object p1)
        {
            return FindControllerTargetTags(p0 as ICoreObject, null).Cast<CoreObject>().Where(t => t.Name == p1 as string).ToList();
        }

        public IBLTag GetRelatedCoreTag(ICoreObject tag) => tag is CoreObject coreObject ? new Tag(coreObject) : null;

        private static void Collect(CoreObject parent, List<CoreObject> tags)
        {
            if (parent == null)
            {
                return;
            }
            foreach (CoreObject child in parent.Children)
            {
                if (child.TypeName == "Tag")
                {
                    tags.Add(child);
                }
                Collect(child, tags);
            }
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        /// <summary>A tag of a tag table, read from the attributes of its core object.</summary>
        private class Tag : IBLTag
        {
            private readonly CoreObject m_CoreObject;

            public Tag(CoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public dynamic DataType { get; set; }
            public dynamic DataTypeName { get => m_CoreObject.GetAttribute("DataTypeName") as string; set { } }
            public dynamic HmiReadOnly { get; set; }
            public dynamic HmiVisible { get; set; } = true;
            public dynamic IsStructured { get; set; } = false;
            public dynamic Name { get => m_CoreObject.Name; set { } }
            public dynamic Parent { get => m_CoreObject.Parent; set { } }
            public dynamic Value { get; set; }
            public dynamic LogicalAddress { get => m_CoreObject.GetAttribute("LogicalAddress") as string; set { } }
            public string Scope => string.Empty;
            public bool IsReadOnly => false;
            public bool IsRoot => true;
            public bool IsStructureReadOnly => false;
            public string Comment => m_CoreObject.GetAttribute("Comment") as string ?? string.Empty;
        }
    }
}
