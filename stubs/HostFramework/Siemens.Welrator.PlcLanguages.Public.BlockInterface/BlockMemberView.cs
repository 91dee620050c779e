// Part of the stand-in for the host framework.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.Common.BlockInterface;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>
    /// The data view of a block of the in-memory project: its members are the block's child objects of
    /// the type Member (their data type in the attribute DataTypeName, their start value in StartValue).
    /// A member added with the type "Array[a..b] of T" gets one element per index, one added with the
    /// name of a data type of the project (an object of the type DataType) gets that type's members.
    /// </summary>
    public class BlockMemberView : IMemberDataView, IMemberRoot
    {
        internal const string MemberType = "Member";
        private static readonly Regex s_Array = new Regex(@"^\s*Array\s*\[\s*(-?\d+)\s*\.\.\s*(-?\d+)\s*\]\s*of\s+(.+)$", RegexOptions.IgnoreCase);

        public BlockMemberView(CoreObject block)
        {
            Block = block;
        }

        public ICoreObject Block { get; }

        internal CoreObject BlockObject => (CoreObject)Block;

        public string Name => BlockObject.Name;

        public IMemberList Children => MembersOf(BlockObject, null);

        public dynamic ChildrenCount { get { return Children.Count; } set { } }

        public dynamic Base { get; set; }

        public event EventHandler<ChangedEventArgs> Changed { add { } remove { } }

        /// <summary>The wrapped child members of an object of the block (the block itself for the first level).</summary>
        internal MemberList MembersOf(CoreObject owner, BlockMember parent)
        {
            var list = new MemberList();
            list.AddRange(owner.Children.Where(c => c.IsTypeOf(MemberType)).Select(c => new BlockMember(this, c, parent)));
            return list;
        }

        /// <summary>Adds a member of the type below the owner object, with the elements or members its type brings.</summary>
        internal CoreObject AddMember(CoreObject owner, string name, string typeName)
        {
            if (owner.Children.Any(c => c.IsTypeOf(MemberType) && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new InvalidOperationException("The block " + BlockObject.Name + " holds a member " + name + " already.");
            }
            var member = new CoreObject(MemberType, name);
            member.SetAttribute("DataTypeName", typeName);
            owner.AddChild(member);
            Expand(member, typeName, 0);
            return member;
        }

        private void Expand(CoreObject member, string typeName, int depth)
        {
            if (depth > 16 || string.IsNullOrWhiteSpace(typeName))
            {
                return;
            }
            Match array = s_Array.Match(typeName);
            if (array.Success)
            {
                int low = int.Parse(array.Groups[1].Value, CultureInfo.InvariantCulture);
                int high = int.Parse(array.Groups[2].Value, CultureInfo.InvariantCulture);
                string elementType = array.Groups[3].Value.Trim();
                for (int i = low; i <= high; i++)
                {
                    var element = new CoreObject(MemberType, member.Name + "[" + i.ToString(CultureInfo.InvariantCulture) + "]");
                    element.SetAttribute("DataTypeName", elementType);
                    element.SetAttribute("ArrayIndex", i);
                    member.AddChild(element);
                    Expand(element, elementType, depth + 1);
                }
                return;
            }
            CoreObject dataType = FindDataType(typeName.Trim().Trim('"'));
            if (dataType == null)
            {
                return;
            }
            foreach (CoreObject typeMember in dataType.Children.Where(c => c.IsTypeOf(MemberType)))
            {
                string memberType = typeMember.GetAttribute("DataTypeName") as string;
                var child = new CoreObject(MemberType, typeMember.Name);
                child.SetAttribute("DataTypeName", memberType);
                member.AddChild(child);
                Expand(child, memberType, depth + 1);
            }
        }

        /// <summary>The data type of the name in the block's controller, else anywhere in the block's project.</summary>
        private CoreObject FindDataType(string name)
        {
            CoreObject root = BlockObject;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            var target = BlockObject.GetTarget() as CoreObject;
            return new[] { target, root }.Where(o => o != null).SelectMany(o => o.Descendants())
                .FirstOrDefault(o => o.IsTypeOf("DataType") && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The member the path names, part by part from the first level.</summary>
        public AccessResult Lookup(AccessPath path)
        {
            IMemberList members = Children;
            IMember found = null;
            foreach (AccessPathPart part in path ?? Enumerable.Empty<AccessPathPart>())
            {
                found = members?[part.Name];
                if (found == null)
                {
                    return new AccessResult(AccessLookupResult.Failed, null);
                }
                members = found.Children;
            }
            return found == null ? new AccessResult(AccessLookupResult.Failed, null) : new AccessResult(AccessLookupResult.Valid, found);
        }

        /// <summary>Adds a member of the name and type at the first level.</summary>
        public dynamic AddChild(params object[] args)
        {
            CoreObject member = AddMember(BlockObject, Convert.ToString(args[0], CultureInfo.InvariantCulture), Convert.ToString(args[1], CultureInfo.InvariantCulture));
            return new BlockMember(this, member, null);
        }

        /// <summary>Marks the block compiled.</summary>
        public dynamic Compile(params object[] args)
        {
            BlockObject.SetAttribute("CompiledTime", DateTime.UtcNow);
            return true;
        }

        public dynamic UseBulkMode(params object[] args) => new Bulk();

        public dynamic UseBulkMode() => new Bulk();

        public IMember Find(object p0) => Lookup(p0 as AccessPath ?? AccessPath.FromString(Convert.ToString(p0, CultureInfo.InvariantCulture))).Member;

        public IMemberRoot CreateDataView(object p0) => this;

        private sealed class Bulk : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
