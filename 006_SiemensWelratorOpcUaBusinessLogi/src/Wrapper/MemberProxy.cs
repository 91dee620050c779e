/*
 * Presents an IMember through IMemberProxy and keeps the name it had before a rename, so callers
 * can compare an old path with the current one. OldLocalPath is built from this proxy and
 * NewLocalPath from the wrapped member, each by its own quoted-path helper. Parent and
 * FirstLevelMember return new proxies on each access, and only the parent of an array element
 * keeps the old name.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.PLInterface.ParserInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper
{
    class MemberProxy : IMemberProxy
    {
        private readonly string m_OldName;

        private readonly IMember m_Member;

        public MemberProxy (IMember member, string oldName)
        {
            m_Member = member;
            m_OldName = oldName;
        }

        string IMemberProxy.OldLocalPath => QuotedPathNameCreatorForOpcUaMember.EvaluateQuotedPathNameFromAMember(this);

        string IMemberProxy.NewLocalPath => QuotedNamePathCreatorForMembers.EvaluateQuotedPathNameFromAMember(m_Member);

        string IMemberProxy.OldName => m_OldName;

        string IMemberProxy.Name => GetName();

        IMemberProxy IMemberProxy.Parent => GetParent();

        IMemberProxy IMemberProxy.FirstLevelMember => CreateFirstLevelMember();

        MemberID IMemberProxy.MemberID => m_Member.MemberID;

        ICoreObject IMemberProxy.GetDataBlock ()
        {
            return m_Member?.GetDataBlock();
        }

        IMemberProxy IMemberProxy.GetParent ()
        {
            return GetParent();
        }

        bool IMemberProxy.IsSection => m_Member.IsSection;

        bool IMemberProxy.IsEqual (IMemberProxy member)
        {
            return m_Member.IsEqual(member?.Member);
        }

        IMember IMemberProxy.Member => m_Member;

        private IMemberProxy CreateFirstLevelMember ()
        {
            return new MemberProxy(m_Member.FirstLevelMember, string.Empty);
        }

        /// <summary>
        /// A non-empty old name wins; a null or empty one falls back to the member's current name.
        /// </summary>
        private string GetName ()
        {
            if (!string.IsNullOrEmpty(m_OldName)) {
                return m_OldName;
            }

            return m_Member.Name;
        }

        private static bool IsArrayElement (IMemberProxy member)
        {
            if (member == null) {
                return false;
            }

            return member.MemberID.IsArrayElement;
        }

        /// <summary>
        /// When this member is an array element, the parent proxy keeps the old name. Any other
        /// parent gets an empty old name and so reports its current name. A parent that is not an
        /// IMember is wrapped as null.
        /// </summary>
        private IMemberProxy GetParent ()
        {
            if (IsArrayElement(this)) {
                return new MemberProxy(m_Member.Parent as IMember, m_OldName);
            }

            return new MemberProxy(m_Member.Parent as IMember, string.Empty);
        }
    }
}
