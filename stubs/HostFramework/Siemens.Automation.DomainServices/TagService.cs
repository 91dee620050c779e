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
    /// <summary>
    /// The tag service of the PLC languages: the tags of a controller are the objects of type "Tag" in
    /// its tag tables (with their attributes DataTypeName, LogicalAddress, ExternalAccessible and ExternalWritable).
    /// </summary>
    public class TagService : StandInDlc, IServiceProvider, ITagService
    {
        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;

        public IList FindControllerTargetTags(ICoreObject controllerTarget, object tagType)
        {
            return Tags(controllerTarget).ToList();
        }

        public dynamic FindControllerTargetTags(params object[] args) => FindControllerTargetTags(args.OfType<ICoreObject>().FirstOrDefault(), null);

        /// <summary>The tags of the controller (the second argument) that have the name (the first).</summary>
        public IList FindControllerTargetTagsByName(object p0, object p1)
        {
            string name = p0 as string ?? (p0 as IBLTag)?.Name;
            return Tags(p1 as ICoreObject).Where(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public bool IsDefaultTagTable(ICoreObject tagTable) => tagTable is CoreObject table && table.IsTypeOf("TagTable") && table.Name == "Default tag table";

        public IBLTag GetRelatedCoreTag(ICoreObject tag) => tag is CoreObject coreObject ? new Tag(coreObject) : null;

        private static IEnumerable<Tag> Tags(ICoreObject controllerTarget)
        {
            var target = controllerTarget as CoreObject;
            return target == null ? Enumerable.Empty<Tag>() : target.Descendants().Where(d => d.IsTypeOf("Tag")).Select(d => new Tag(d));
        }

        /// <summary>A tag of a tag table, seen through its core object's attributes.</summary>
        public class Tag : IBLTag
        {
            private readonly CoreObject m_Tag;

            public Tag(CoreObject tag)
            {
                m_Tag = tag;
            }

            /// <summary>The tag's data type, named by its attribute DataTypeName.</summary>
            public dynamic DataType { get => new TagDataType(m_Tag); set => m_Tag.SetAttribute("DataTypeName", value); }

            public dynamic DataTypeName { get => m_Tag.GetAttribute("DataTypeName"); set => m_Tag.SetAttribute("DataTypeName", value); }

            /// <summary>Read-only for the HMI where the attribute ExternalWritable is false (writable when not given).</summary>
            public dynamic HmiReadOnly { get => IsFalse("ExternalWritable"); set => m_Tag.SetAttribute("ExternalWritable", !(bool)value); }

            /// <summary>Visible to the HMI unless the attribute ExternalAccessible is false.</summary>
            public dynamic HmiVisible { get => !IsFalse("ExternalAccessible"); set => m_Tag.SetAttribute("ExternalAccessible", (bool)value); }

            private bool IsFalse(string attribute) => "false".Equals(Convert.ToString(m_Tag.GetAttribute(attribute)), StringComparison.OrdinalIgnoreCase);

            public dynamic IsStructured { get => false; set { } }

            public dynamic Name { get => m_Tag.Name; set => m_Tag.Name = value; }

            public dynamic Parent { get => m_Tag.Parent; set { } }

            public dynamic Value { get => m_Tag.GetAttribute("Value"); set => m_Tag.SetAttribute("Value", value); }

            public dynamic LogicalAddress { get => m_Tag.GetAttribute("LogicalAddress"); set => m_Tag.SetAttribute("LogicalAddress", value); }

            public string Scope => string.Empty;

            public bool IsReadOnly => false;

            public bool IsRoot => true;

            public bool IsStructureReadOnly => false;

            public string Comment => m_Tag.GetAttribute("Comment") as string ?? string.Empty;
        }

        /// <summary>The data type of a tag: its name is the tag's attribute DataTypeName.</summary>
        public class TagDataType : IBLDataType
        {
            private readonly CoreObject m_Tag;

            public TagDataType(CoreObject tag)
            {
                m_Tag = tag;
            }

            public dynamic Name { get => m_Tag.GetAttribute("DataTypeName"); set => m_Tag.SetAttribute("DataTypeName", value); }

            public override string ToString() => Name as string;
        }
    }
}
