// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices.StructureProvider
{
    /// <summary>
    /// The structure provider's item of a piece of PLC data of the project: a tag, a data block or a member of one
    /// (the core object it stands for), with its data type, access rights, children and quoted name path.
    /// </summary>
    public class CoreStructureItem : IStructureRoot
    {
        private readonly CoreObject m_CoreObject;

        public CoreStructureItem(CoreObject coreObject)
        {
            m_CoreObject = coreObject ?? throw new ArgumentNullException(nameof(coreObject));
        }

        /// <summary>Whether the core object is PLC data the structure provider shows: a tag, a data block or a member.</summary>
        public static bool IsStructureData(CoreObject coreObject) =>
            coreObject != null && (coreObject.IsTypeOf("Tag") || coreObject.IsTypeOf("DataBlock") || coreObject.IsTypeOf("Member"));

        /// <summary>The structure service a core object gives: its item (PLC data), the structure target (a controller); else null.</summary>
        public static object ServiceOf(CoreObject coreObject, Type serviceType)
        {
            if (serviceType == typeof(IStructureItem) || serviceType == typeof(IStructureRoot))
            {
                return IsStructureData(coreObject) ? new CoreStructureItem(coreObject) : null;
            }
            if (serviceType == typeof(Siemens.Welrator.Lang.Model.BasicTypes.IStructureTarget))
            {
                return coreObject.IsTypeOf("Plc") ? new Siemens.Welrator.Lang.Model.BasicTypes.CoreStructureTarget(coreObject) : null;
            }
            return null;
        }

        public string Name => m_CoreObject.Name;

        dynamic IStructureRoot.Name { get => m_CoreObject.Name; set => m_CoreObject.SetName((string)value); }

        /// <summary>The item above: the data block or member the member lies in; null for a tag or a block.</summary>
        public IStructureItem Parent => m_CoreObject.IsTypeOf("Member") && IsStructureData(m_CoreObject.Parent) ? new CoreStructureItem(m_CoreObject.Parent) : null;

        /// <summary>The topmost item: the tag or the data block.</summary>
        public IStructureRoot Root => (IStructureRoot)(Parent?.Root ?? this);

        public List<IStructureItem> Children => m_CoreObject.Children.Where(c => c.IsTypeOf("Member")).Select(c => (IStructureItem)new CoreStructureItem(c)).ToList();

        /// <summary>The data type named by the attribute DataTypeName (a user data type of the controller is a structure); a data block's is the structure of its members, named after it.</summary>
        public dynamic DataType
        {
            get
            {
                string name = m_CoreObject.GetAttribute("DataTypeName") as string;
                if (m_CoreObject.IsTypeOf("DataBlock"))
                {
                    return new StructureDataType(string.IsNullOrEmpty(name) ? m_CoreObject.Name : name, m_CoreObject.GetTarget() as CoreObject, true);
                }
                return string.IsNullOrEmpty(name) ? null : new StructureDataType(name, m_CoreObject.GetTarget() as CoreObject);
            }
            set { m_CoreObject.SetAttribute("DataTypeName", Convert.ToString(value)); }
        }

        public dynamic Comment { get => m_CoreObject.Comment; set => m_CoreObject.Comment = value; }

        public dynamic AbsoluteAddress { get => m_CoreObject.GetAttribute("LogicalAddress"); set => m_CoreObject.SetAttribute("LogicalAddress", value); }

        /// <summary>The rights of each consumer (HMI, OPC UA): read unless the attribute ExternalAccessible is false, write unless ExternalWritable is false.</summary>
        public dynamic Access { get => new AccessRights(m_CoreObject); set { } }

        /// <summary>The path as the PLC languages quote it: "Tag", "Block".Member.Member.</summary>
        public dynamic GetQuotedNamePath(params object[] args)
        {
            var names = new List<string>();
            for (CoreObject current = m_CoreObject; current != null && current.IsTypeOf("Member"); current = current.Parent)
            {
                names.Insert(0, current.Name);
            }
            CoreObject root = m_CoreObject;
            while (root.IsTypeOf("Member") && root.Parent != null)
            {
                root = root.Parent;
            }
            if (!root.IsTypeOf("Member"))
            {
                names.Insert(0, "\"" + root.Name + "\"");
            }
            return string.Join(".", names);
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ICoreObject) || serviceType == typeof(CoreObject))
            {
                return m_CoreObject;
            }
            return serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;
        }

        public override bool Equals(object obj) => obj is CoreStructureItem other && other.m_CoreObject == m_CoreObject;

        public override int GetHashCode() => m_CoreObject.GetHashCode();

        public override string ToString() => GetQuotedNamePath();

        /// <summary>The access rights of the consumers, as bits (read 1, write 2).</summary>
        public class AccessRights
        {
            private readonly CoreObject m_CoreObject;

            public AccessRights(CoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public int this[object consumer] =>
                (!"false".Equals(Convert.ToString(m_CoreObject.GetAttribute("ExternalAccessible")), StringComparison.OrdinalIgnoreCase) ? 1 : 0) |
                (!"false".Equals(Convert.ToString(m_CoreObject.GetAttribute("ExternalWritable")), StringComparison.OrdinalIgnoreCase) ? 2 : 0);
        }
    }
}
