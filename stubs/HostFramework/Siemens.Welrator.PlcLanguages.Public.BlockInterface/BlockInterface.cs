// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface.PLDebug;
using System.Linq;
using System.Collections;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>
    /// The interface of a block (a technology object's data block) as the block logic serves it,
    /// made from the block's core object: every attribute whose value reads "Type:Value" (e.g.
    /// "Int:0") is a member of that path and S7 type. Serves the member view, the monitor service
    /// (monitoring reads the "Online.&lt;path&gt;" attribute when there is one) and the block service.
    /// </summary>
    public class BlockInterface : IMemberDataView, IMonitorService, IBLBlockInterface, IBlockService
    {
        private static readonly string[] s_TypeNames = { "Bool", "Byte", "Char", "Word", "DWord", "LWord", "USInt", "UInt", "UDInt", "ULInt", "SInt", "Int", "DInt", "LInt", "Real", "LReal", "String", "Time", "HW_SUBMODULE", "Block_DB" };
        private readonly Dictionary<string, Member> m_Members = new Dictionary<string, Member>(StringComparer.Ordinal);
        private int m_NextId = 1;

        public BlockInterface(CoreObject block)
        {
            Block = block;
            foreach (var attribute in block.Attributes.ToList())
            {
                string text = attribute.Value as string;
                int colon = text?.IndexOf(':') ?? -1;
                if (colon > 0 && s_TypeNames.Contains(text.Substring(0, colon)))
                {
                    var member = new Member(this, attribute.Key, text.Substring(0, colon), text.Substring(colon + 1), new MemberID(m_NextId++));
                    m_Members[attribute.Key] = member;
                }
            }
        }

        public CoreObject Block { get; }

        public IEnumerable<IMember> Members => m_Members.Values;

        public string Name => Block.Name;

        public event EventHandler<ChangedEventArgs> Changed;

        public AccessResult Lookup(AccessPath path)
        {
            Member member;
            m_Members.TryGetValue(path.Path, out member);
            return new AccessResult(member != null ? AccessLookupResult.Found : AccessLookupResult.Failed, member);
        }

        internal void OnChanged(Member member, MemberProperty property)
        {
            Changed?.Invoke(this, new ChangedEventArgs(member, property));
        }

        #region IMonitorService

        public bool IsMonitoring { get; private set; }

        public event EventHandler<DeviceResultArgs> ConnectionStateChanged;

        public event EventHandler<MonitorCycleEventArgs> MonitorCycle;

        public event EventHandler<MonitorStateChangeEventArgs> MonitorStateChange;

        public void StartMonitoring()
        {
            if (IsMonitoring)
            {
                return;
            }
            IsMonitoring = true;
            ConnectionStateChanged?.Invoke(this, new DeviceResultArgs { ConnectionState = ConnectionState.ConnectionBegin });
            MonitorStateChange?.Invoke(this, new MonitorStateChangeEventArgs { MonitorStartState = true, StateChanged = true });
            RunCycle();
        }

        /// <summary>One monitor cycle: every member's monitor value is read again.</summary>
        public void RunCycle()
        {
            foreach (var member in m_Members.Values)
            {
                member.RefreshMonitorValue();
            }
            MonitorCycle?.Invoke(this, new MonitorCycleEventArgs());
        }

        public void StopMonitoring()
        {
            if (!IsMonitoring)
            {
                return;
            }
            IsMonitoring = false;
            MonitorStateChange?.Invoke(this, new MonitorStateChangeEventArgs { MonitorStopState = true, StateChanged = true });
            ConnectionStateChanged?.Invoke(this, new DeviceResultArgs { ConnectionState = ConnectionState.ConnectionEnd });
        }

        #endregion

        public Siemens.Automation.CommonServices.IFeedbackContext EditorFeedbackContext { get; set; }

        public IEnumerable GetBlocksByTypeAndSubtype(ICoreObject plc, BlockClass blockClass, string subtype)
        {
            return (plc as CoreObject)?.Descendants().Where(o => string.Equals(o.GetAttribute("Subtype") as string, subtype, StringComparison.OrdinalIgnoreCase)).ToList()
                   ?? new List<CoreObject>();
        }

        private class LookupResult : IMemberLookupResult
        {
            public LookupResult(IMember member)
            {
                Member = member;
            }

            public IMember Member { get; }

            public AccessLookupResult State => Member != null ? AccessLookupResult.Found : AccessLookupResult.Failed;
        }

        /// <summary>One member: its value is the text after the type in the block's attribute.</summary>
        internal class Member : IMember, IMemberTypeData
        {
            private readonly BlockInterface m_Owner;
            private readonly PropertyAdapter<string> m_MonitorValue;

            public Member(BlockInterface owner, string path, string typeName, string value, MemberID id)
            {
                m_Owner = owner;
                Path = path;
                TypeName = typeName;
                DefaultValue = value;
                MemberID = id;
                m_MonitorValue = new PropertyAdapter<string>("PlcLanguages.BlockInterface.MonitorValue", value);
            }

            public string Path { get; }

            public ICoreObject Block => m_Owner.Block;

            public MemberID MemberID { get; }

            public string TypeName { get; }

            public dynamic TypeData => this;

            public string DisplayName => TypeName;

            public string DefaultValue { get; }

            public string DisplayValue
            {
                get
                {
                    string text = m_Owner.Block.GetAttribute(Path) as string;
                    int colon = text?.IndexOf(':') ?? -1;
                    return colon >= 0 ? text.Substring(colon + 1) : text;
                }
                set
                {
                    if (value == DisplayValue)
                    {
                        return;
                    }
                    m_Owner.Block.SetAttribute(Path, TypeName + ":" + value);
                    m_Owner.OnChanged(this, MemberProperty.DisplayValue);
                }
            }

            public bool HasErrors => false;

            public string GetFullName() => Path;

            public string GetValue(ValueSource valueSource) => DisplayValue;

            public void SetValue(string value, bool displayValue) => DisplayValue = value;

            public bool IsChangeable(MemberProperty memberProperty) => !m_Owner.Block.IsReadOnly;

            public IEnumerable<ICompileMessage> GetErrors(MemberProperty memberProperty, bool recursive) => Enumerable.Empty<ICompileMessage>();

            public IPropertyContainer GetPropertyContainer() => new MonitorContainer(m_MonitorValue);

            /// <summary>The monitor value: the "Online.&lt;path&gt;" attribute of the block, else the offline value.</summary>
            internal void RefreshMonitorValue()
            {
                m_MonitorValue.SetValueWithoutCommand(m_Owner.Block.GetAttribute("Online." + Path) as string ?? DisplayValue);
            }

            public override string ToString() => Path + "=" + DisplayValue;

        public dynamic InsideExternal { get; set; }

        public dynamic Parent { get; set; }

        public dynamic Name { get; set; }

        public dynamic ChildrenCount { get; set; }

        public dynamic Section { get; set; }

        public dynamic AccessPath { get; set; }

        public dynamic Id { get; set; }

        public IMemberRoot MemberView { get; set; }

        public dynamic Children { get; set; }

        public dynamic IsHmiVisible { get; set; }

        public dynamic LidPath { get; set; }

        public dynamic IsHmiAccessible { get; set; }

        public dynamic IsSection { get; set; }

        public dynamic Comment { get; set; }

        public dynamic FirstLevelMember { get; set; }

        public dynamic LocalId { get; set; }

        IMemberList IMember.Children { get { return Children; } }

        IMember IMember.FirstLevelMember { get { return FirstLevelMember; } }

        IMemberList IMemberContainer.Children { get { return Children; } }

        string IMember.Name { get { return Name; } set { Name = value; } }

        IMember IMember.Parent { get { return Parent; } }

        public List<dynamic> GetErrors(params object[] args) => new List<dynamic>();

        public void Delete() { }

        public dynamic IsHmiReadonly { get; set; }

        public IEnumerator<IMember> GetEnumerator() => Enumerable.Empty<IMember>().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;

    }

        private class MonitorContainer : IPropertyContainer
        {
            private readonly IPropertyAdapter m_MonitorValue;

            public MonitorContainer(IPropertyAdapter monitorValue)
            {
                m_MonitorValue = monitorValue;
            }

            public event EventHandler ObjectChanged;

            public IList<string> Properties => new[] { m_MonitorValue.PropertyName };

            public IPropertyAdapter this[string name] => name == m_MonitorValue.PropertyName ? m_MonitorValue : null;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
        }

        public dynamic GetUniqueName(params object[] args) => default;

        public dynamic UseBulkMode(params object[] args) => default;

        public dynamic ChildrenCount { get; set; }

        public ICoreObject[] FindBlockByAddress(ICoreObject target, BlockClass blockClass, int number) => new ICoreObject[0];

        public dynamic Children { get; set; }

        public dynamic GetBlocksByTypeAndLanguage(params object[] args) => default;

        public dynamic AddChild(params object[] args) => default;

        public dynamic Compile(params object[] args) => default;

        public dynamic CreateUserDataType(params object[] args) => default;

        public dynamic FindBlockByName(params object[] args) => default;

        public dynamic UseBulkMode() => default;

        /// <summary>The member of that name; null when the block has none.</summary>
        public IMember GetIMember(string name, bool create)
        {
            Member member;
            return name != null && m_Members.TryGetValue(name, out member) ? member : null;
        }

        IMemberList IMemberDataView.Children { get { return Children; } }

        public ICoreObject FindBlockByName(object parent, object blockClass, object name) => default;
    }
}
