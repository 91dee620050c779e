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
    /// The interface of a data block of the in-memory project, as its member views show it: one member
    /// of the DB's type (the part of the Subtype after the last dot) whose children are the DB's
    /// attributes (e.g. id, localport). The host serves it as IMemberStructuralView and IMemberDataView.
    /// </summary>
    public class DataBlockInterface : IMemberStructuralView, IMemberDataView
    {
        private static readonly string[] s_BlockAttributes = { "Subtype", "DatablockType", "Number", "ConnPointGuid" };
        private readonly CoreObject m_Block;

        public DataBlockInterface(CoreObject block)
        {
            m_Block = block;
        }

        /// <summary>Serves the interface of every data block of the project.</summary>
        public static void ServeAll(IEnumerable<CoreObject> objects)
        {
            foreach (CoreObject block in objects.Where(o => o.IsTypeOf("DataBlock")))
            {
                var view = new DataBlockInterface(block);
                block.AddService(typeof(IMemberStructuralView), view);
                block.AddService(typeof(IMemberDataView), view);
            }
        }

        public event EventHandler<ChangedEventArgs> Changed { add { } remove { } }

        private DataBlockMember Root
        {
            get
            {
                string subtype = m_Block.GetAttribute("Subtype") as string ?? string.Empty;
                var root = new DataBlockMember(m_Block, null, subtype.Substring(subtype.LastIndexOf('.') + 1), null) { Name = "Static" };
                foreach (string name in m_Block.Attributes.Keys.Where(n => !s_BlockAttributes.Contains(n)))
                {
                    root.Children.Add(new DataBlockMember(m_Block, name, string.Empty, root));
                }
                return root;
            }
        }

        public dynamic ChildrenCount { get { return 1; } set { } }

        public dynamic Children { get { return new MemberList { Root }; } set { } }

        public dynamic UseBulkMode() => new Bulk();

        public void SwitchViewElements(object elements, object on)
        {
        }

        public IMemberDataView CreateDataView(object source) => this;

        /// <summary>The root member and all members below it.</summary>
        public dynamic RecursiveAll(object filter)
        {
            DataBlockMember root = Root;
            return new List<IMember> { root }.Concat(root.Children).ToList();
        }

        /// <summary>
        /// Finds the member a path names: the first part that is an attribute of the block; an index
        /// [n] on a later part selects the n-th dot-separated part of its value (e.g. remoteaddress.ADDR[1]).
        /// </summary>
        public dynamic Lookup(object accessPath)
        {
            List<string> parts = ((accessPath as IEnumerable<Siemens.Welrator.Lang.Common.BlockInterface.AccessPathPart>)?.Select(p => p.Name)
                ?? Convert.ToString(accessPath).Split('.')).ToList();
            // A member below a member (e.g. localtselector.TSel[1]) is held as an attribute named by its path.
            string nested = m_Block.Attributes.Keys.FirstOrDefault(n => parts.Count > 1 && string.Equals(n, string.Join(".", parts.Select(p => p.Split('[')[0])), StringComparison.OrdinalIgnoreCase));
            if (nested != null)
            {
                string last = parts[parts.Count - 1];
                int part = -1;
                if (last.Contains("["))
                {
                    int.TryParse(last.Substring(last.IndexOf('[') + 1).TrimEnd(']'), out part);
                }
                return new AccessResult(AccessLookupResult.Valid, new DataBlockMember(m_Block, nested, string.Empty, Root, part));
            }
            for (int i = 0; i < parts.Count; i++)
            {
                string name = parts[i].Split('[')[0];
                string attribute = m_Block.Attributes.Keys.FirstOrDefault(n => !s_BlockAttributes.Contains(n) && string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (attribute == null)
                {
                    continue;
                }
                int index = -1;
                string indexed = parts.Skip(i + 1).FirstOrDefault(p => p.Contains("["));
                if (indexed != null)
                {
                    int.TryParse(indexed.Substring(indexed.IndexOf('[') + 1).TrimEnd(']'), out index);
                }
                return new AccessResult(AccessLookupResult.Valid, new DataBlockMember(m_Block, attribute, string.Empty, Root, index));
            }
            return new AccessResult(AccessLookupResult.Failed, null);
        }

        public IEnumerator<IMember> GetEnumerator() => ((IEnumerable<IMember>)Children).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The result of a lookup: its state and the member found.</summary>
        public class LookupResult
        {
            public LookupResult(AccessLookupResult state, IMember member)
            {
                State = state;
                Member = member;
            }

            public AccessLookupResult State { get; }

            public IMember Member { get; }
        }

        private sealed class Bulk : IDisposable
        {
            public void Dispose()
            {
            }
        }

        public AccessResult Lookup(AccessPath path) => (AccessResult)Lookup((object)path);

        public string Name { get; set; }

        public dynamic AddChild(params object[] args) => default;

        public dynamic Compile(params object[] args) => default;

        IMemberList IMemberRoot.Children { get { return Children; } }

        IMemberRoot IMemberRoot.CreateDataView(object p0) => this;

        public dynamic UseBulkMode(params object[] args) => default;

        public IMemberView MemberView { get; set; }

        IMemberList IMemberDataView.Children { get { return Children; } }

        public IMember Find(object p0) => default;

        IMemberList IMemberStructuralView.Children { get { return Children; } }

        public ICoreObject Block { get; set; }

        public dynamic BlockBL { get; set; }

        public dynamic Base { get; set; }
    }

    /// <summary>
    /// A member of a data block's interface: one attribute of the block (or the section Static of the
    /// block's type for the root). Its property container holds its start value.
    /// </summary>
    public class DataBlockMember : IMember, IServiceProvider, IPropertyContainer
    {
        private const string StartValue = "PlcLanguages.BlockInterfaceService.StartValue";

        private readonly CoreObject m_Block;
        private readonly string m_Attribute;

        private readonly int m_Part;

        public DataBlockMember(CoreObject block, string attribute, string typeName, IMember parent, int part = -1)
        {
            m_Part = part;
            m_Block = block;
            m_Attribute = attribute;
            TypeName = typeName;
            Parent = parent;
            Name = attribute ?? typeName;
        }

        public dynamic Name { get; set; }

        public dynamic ChildrenCount { get { return Children.Count; } set { } }

        public MemberList Children { get; } = new MemberList();

        dynamic IMemberContainer.Parent { get { return Parent; } set { } }

        public IMember Parent { get; }

        public dynamic TypeName { get; set; }

        public dynamic GetValue(object source)
        {
            string value = m_Attribute == null ? string.Empty : Convert.ToString(m_Block.GetAttribute(m_Attribute));
            if (m_Part < 1)
            {
                return value;
            }
            string[] parts = value.Split('.');
            return m_Part <= parts.Length ? parts[m_Part - 1] : string.Empty;
        }

        /// <summary>Writes the member's value into the block (undoable as every attribute change).</summary>
        public void SetValue(object source, object value)
        {
            if (m_Attribute == null)
            {
                return;
            }
            if (m_Part < 1)
            {
                m_Block.SetAttribute(m_Attribute, Convert.ToString(value));
                return;
            }
            var parts = (Convert.ToString(m_Block.GetAttribute(m_Attribute)) ?? string.Empty).Split('.').ToList();
            while (parts.Count < m_Part)
            {
                parts.Add("0");
            }
            parts[m_Part - 1] = Convert.ToString(value);
            m_Block.SetAttribute(m_Attribute, string.Join(".", parts));
        }

        public dynamic DisplayValue { get { return GetValue(null); } set { SetValue(null, value); } }

        public dynamic MemberView { get; set; }

        public dynamic MemberID { get; set; }

        public dynamic GetService(object serviceType) => serviceType as Type == typeof(IPropertyContainer) ? this : null;

        object IServiceProvider.GetService(Type serviceType) => GetService(serviceType);

        event EventHandler IPropertyContainer.ObjectChanged { add { } remove { } }

        IList<string> IPropertyContainer.Properties => new List<string> { StartValue };

        IPropertyAdapter IPropertyContainer.this[string propertyName] => propertyName == StartValue ? new StartValueAdapter(this) : null;

        /// <summary>The start value of a member: its value in the block.</summary>
        private sealed class StartValueAdapter : IPropertyAdapter
        {
            private readonly DataBlockMember m_Member;

            public StartValueAdapter(DataBlockMember member)
            {
                m_Member = member;
            }

            public dynamic PropertyValue
            {
                get { return m_Member.GetValue(null); }
                set { SetValueWithoutCommand(value); }
            }

            public void SetValueWithoutCommand(object value)
            {
                m_Member.SetValue(null, value);
                PropertyChanged?.Invoke(this, null);
            }

            public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

            public string PropertyName => StartValue;

            public object TypeEditor => null;

            public bool ReadOnly => false;

            public bool Enable => true;

            public Type PropertyType => typeof(string);

            public object PropertyOwner => m_Member;

            public System.ComponentModel.TypeConverter TypeConverter => null;

            public bool Browsable => true;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
        }

        string IMember.TypeName { get { return TypeName; } }

        public dynamic IsHmiVisible { get; set; }

        public dynamic Comment { get; set; }

        public dynamic InsideExternal { get; set; }

        string IMember.DisplayValue { get { return DisplayValue; } set { DisplayValue = value; } }

        public dynamic LocalId { get; set; }

        public IEnumerable<ICompileMessage> GetErrors(MemberProperty memberProperty, bool recursive) => default;

        public dynamic Id { get; set; }

        public bool HasErrors { get; set; }

        public string DefaultValue { get; set; }

        public IMemberTypeData TypeData { get; set; }

        dynamic IMember.TypeData => TypeData;

        public string GetFullName() => default;

        IMemberRoot IMember.MemberView { get { return MemberView; } }

        public dynamic IsSection { get; set; }

        public string GetValue(ValueSource valueSource) => GetValue((object)valueSource);

        public ICoreObject Block { get; set; }

        public dynamic LidPath { get; set; }

        public dynamic AccessPath { get; set; }

        public IPropertyContainer GetPropertyContainer() => default;

        MemberID IMemberBase.MemberID { get { return MemberID; } }

        public bool IsChangeable(MemberProperty memberProperty) => default;

        IMemberRoot IMemberBase.MemberView { get { return MemberView; } set { MemberView = value; } }

        public dynamic FirstLevelMember { get; set; }

        public dynamic IsHmiAccessible { get; set; }

        MemberID IMember.MemberID { get { return MemberID; } }

        public void SetValue(string value, bool displayValue) => SetValue(null, (object)value);

        public dynamic Section { get; set; }

        IMember IMember.FirstLevelMember { get { return FirstLevelMember; } }

        public System.Collections.Generic.IEnumerator<IMember> GetEnumerator() => System.Linq.Enumerable.Empty<IMember>().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public void Delete() { }

        public List<dynamic> GetErrors(params object[] args) => default;

        string IMember.Name { get { return Name; } set { Name = value; } }

        public dynamic IsHmiReadonly { get; set; }

        IMemberList IMemberContainer.Children { get { return Children; } }

        IMemberList IMember.Children { get { return Children; } }
    }

    /// <summary>
    /// The block editor's command Wizard.SetCurrentValue: writes a value into a member of a data
    /// block (arguments Member and Value), as one undoable step.
    /// </summary>
    public class MemberValueCommandTarget : Siemens.Automation.Basics.ServiceDlc, Siemens.Automation.CommonServices.ICommandTarget
    {
        public bool IsResponsible(Siemens.Automation.CommonServices.ICommand command) => command?.CommandID == "Wizard.SetCurrentValue";

        public bool UpdateCommandUI(Siemens.Automation.CommonServices.ICommand command, Siemens.Automation.CommonServices.ICommandUIUpdate updateUi) => true;

        public Siemens.Automation.CommonServices.CommandResult Execute(Siemens.Automation.CommonServices.ICommand command)
        {
            var member = command.Arguments["Member"] as DataBlockMember;
            if (member == null)
            {
                return new Siemens.Automation.CommonServices.CommandResult(Siemens.Automation.CommonServices.CommandReturnCodes.NotHandled);
            }
            member.SetValue(null, command.Arguments["Value"]);
            return new Siemens.Automation.CommonServices.CommandResult(Siemens.Automation.CommonServices.CommandReturnCodes.Success);
        }

        public Siemens.Automation.CommonServices.TargetUndoBehavior GetUndoBehavior(Siemens.Automation.CommonServices.ICommand command) => Siemens.Automation.CommonServices.TargetUndoBehavior.StartNew;

        public string CreateMacro(Siemens.Automation.CommonServices.ICommand command) => string.Empty;

        public void GetDescription(Siemens.Automation.CommonServices.ICommand command, out Siemens.Automation.Basics.MultiLanguageString simpleDescription, out Siemens.Automation.Basics.MultiLanguageString detailedDescription, out Siemens.Automation.Basics.MultiLanguageString tooltipText)
        {
            simpleDescription = detailedDescription = tooltipText = null;
        }
    }
}
