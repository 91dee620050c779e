// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>
    /// A member of a block as <see cref="BlockMemberView"/> shows it: a Member object of the block. Its
    /// data type, start value and HMI / OPC UA flags are attributes of that object.
    /// </summary>
    public class BlockMember : IMember
    {
        private readonly BlockMemberView m_View;

        public BlockMember(BlockMemberView view, CoreObject memberObject, IMember parent)
        {
            m_View = view;
            MemberObject = memberObject;
            Parent = parent;
        }

        /// <summary>The project object that holds the member.</summary>
        public CoreObject MemberObject { get; }

        public ICoreObject Block => m_View.Block;

        public IMember Parent { get; }

        public string Name
        {
            get { return MemberObject.Name; }
            set { MemberObject.Name = value; }
        }

        public string TypeName => MemberObject.GetAttribute("DataTypeName") as string;

        public dynamic TypeData => TypeName;

        public string DefaultValue => string.Empty;

        public string DisplayValue
        {
            get { return MemberObject.GetAttribute("StartValue") as string ?? string.Empty; }
            set { MemberObject.SetAttribute("StartValue", value); }
        }

        public bool HasErrors => false;

        public IMemberList Children => m_View.MembersOf(MemberObject, this);

        public dynamic ChildrenCount { get { return MemberObject.Children.Count(c => c.IsTypeOf(BlockMemberView.MemberType)); } set { } }

        public dynamic IsHmiAccessible { get { return Flag("IsHmiAccessible", true); } set { MemberObject.SetAttribute("IsHmiAccessible", (bool)value); } }

        public dynamic IsHmiVisible { get { return Flag("IsHmiVisible", true); } set { MemberObject.SetAttribute("IsHmiVisible", (bool)value); } }

        public dynamic IsHmiReadonly { get { return Flag("IsHmiReadonly", false); } set { MemberObject.SetAttribute("IsHmiReadonly", (bool)value); } }

        private bool Flag(string name, bool otherwise)
        {
            object value = MemberObject.GetAttribute(name);
            return value == null ? otherwise : Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The path of names from the first level down to the member.</summary>
        public dynamic AccessPath
        {
            get
            {
                var names = new List<string>();
                for (IMember member = this; member != null; member = member.Parent)
                {
                    names.Insert(0, member.Name);
                }
                var path = new AccessPath();
                names.ForEach(path.Add);
                return path;
            }
            set { }
        }

        public string GetFullName() => string.Join(".", ((AccessPath)AccessPath).Select(p => p.Name));

        public IMember FirstLevelMember => Parent == null ? this : Parent.FirstLevelMember;

        public IMemberRoot MemberView => m_View;

        public MemberID MemberID => new MemberID(MemberObject.Id.GetHashCode());

        public dynamic Comment { get { return MemberObject.GetAttribute("Comment"); } set { MemberObject.SetAttribute("Comment", value); } }

        public dynamic Id { get; set; }

        public dynamic InsideExternal { get; set; }

        public dynamic IsSection { get; set; }

        public dynamic LidPath { get; set; }

        public dynamic LocalId { get; set; }

        public dynamic Section { get; set; }

        public string GetValue(ValueSource valueSource) => DisplayValue;

        public void SetValue(string value, bool displayValue) => DisplayValue = value;

        public bool IsChangeable(MemberProperty memberProperty) => true;

        public IEnumerable<ICompileMessage> GetErrors(MemberProperty memberProperty, bool recursive) => Enumerable.Empty<ICompileMessage>();

        public List<dynamic> GetErrors(params object[] args) => new List<dynamic>();

        public IPropertyContainer GetPropertyContainer() => null;

        /// <summary>Takes the member out of its block.</summary>
        public void Delete() => MemberObject.Delete();

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public IEnumerator<IMember> GetEnumerator() => Children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        dynamic IMemberContainer.Parent { get { return Parent; } set { } }

        dynamic IMemberContainer.Name { get { return Name; } set { Name = value; } }

        IMemberRoot IMemberBase.MemberView { get { return m_View; } set { } }

        /// <summary>Adds a member of the name and type below this one.</summary>
        internal BlockMember AddChild(string name, string typeName) => new BlockMember(m_View, m_View.AddMember(MemberObject, name, typeName), this);

        /// <summary>Adds a member of the name and type (args: the name, the type name) below this one.</summary>
        public dynamic AddChild(params object[] args) => AddChild(Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(args[1], System.Globalization.CultureInfo.InvariantCulture));
    }
}
