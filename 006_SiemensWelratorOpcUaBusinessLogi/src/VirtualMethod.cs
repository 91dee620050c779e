/*
 * Decides whether a block interface member belongs to a server method. It does this by checking
 * whether the member's block is an instance DB whose interface contains a virtual method. A member
 * counts as a virtual method when it has children named both with the pre-instance name and with
 * the post-instance name. The decision is made per block, so any non-section member of a
 * qualifying instance DB counts as part of a method. IsInputArgument and IsOutputArgument combine
 * the member's direction with IsMethod.
 */
using System;
using System.Linq;
using Siemens.Welrator.HwConfiguration.Calculations;
using Siemens.Welrator.OpcUa.BusinessLogic.BlockInterfaceChangeFilter;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Verifier;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic.IO;
using Siemens.Welrator.PlcLanguages.DataHandler;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.SystemObject;
using Siemens.Welrator.PlcLanguages.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    class VirtualMethod
    {
        private const string s_MethodInParameters = "UAMethod_InParameters";
        private const string s_MethodOutParameters = "UAMethod_OutParameters";
        /// <summary>
        /// These two child names must both be present for IsVirtualMethod to succeed.
        /// </summary>
        private const string s_ServerMethodPre = "OPC_UA_ServerMethodPre_Instance";
        private const string s_ServerMethodPost = "OPC_UA_ServerMethodPost_Instance";
        #region public methods
        public static bool IsInputArgument(IMember member)
        {
            if (member == null)
            {
                return false;
            }

            return member.IsInputArgument() && IsMethod(member);
        }

        public static bool IsOutputArgument(IMember member)
        {
            if (member == null)
            {
                return false;
            }

            return member.IsOutputArgument() && IsMethod(member);
        }

        /// <summary>
        /// Sections are rejected first. The block is then reached through the member's first-level
        /// parent as a structural view, and a null at any step gives false.
        /// </summary>
        public static bool IsMethod(IMember member)
        {
            if (member == null)
            {
                return false;
            }

            if (member.IsSection)
            {
                return false;
            }

            Siemens.Automation.ObjectFrame.ICoreObject blockObject = (member.FirstLevelMember.Parent as IMemberStructuralView)?.BlockBL?.CoreObject;
            if (blockObject == null)
            {
                return false;
            }

            bool isInstanceDb = blockObject.IsInstanceDb();
            // The interface is fetched before the instance-DB check is acted on, so a missing
            // interface also yields false.
            IMemberStructuralView dataView = BlockInterfaceUtility.GetBlockInterface<IMemberStructuralView>(blockObject);
            if (dataView == null)
            {
                return false;
            }

            // Only instance DBs qualify; a block that is not an instance DB gives false even when
            // its interface was found.
            if (isInstanceDb)
            {
                return HasVirtualMethod(dataView);
            }

            return false;
        }

        /// <summary>
        /// Checks the root Base member first, then each section that has children, and stops at the
        /// first virtual method found.
        /// </summary>
        public static bool HasVirtualMethod(IMemberRoot dataView)
        {
            if (dataView == null)
            {
                return false;
            }

            if (IsVirtualMethod(dataView.Base))
            {
                return true;
            }

            foreach (IMember child in dataView.Children)
            {
                // Empty sections are skipped without calling IsVirtualMethod.
                if (child.IsSection && child.ChildrenCount != 0)
                {
                    if (IsVirtualMethod(child))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks only at direct children. Both names must match exactly and case-sensitively, in
        /// any order, and duplicates do no harm.
        /// </summary>
        public static bool IsVirtualMethod(IMember member)
        {
            if (member == null)
            {
                return false;
            }

            if (!member.HasChildren())
            {
                return false;
            }

            IMemberList memberList = member.Children;
            if (memberList == null)
            {
                return false;
            }

            bool hasPre = false;
            bool hasPost = false;
            foreach (string memberName in from IMember child in memberList select child.Name)
            {
                if (memberName.Equals(s_ServerMethodPost))
                {
                    hasPost = true;
                }

                if (memberName.Equals(s_ServerMethodPre))
                {
                    hasPre = true;
                }
            }

            // Both flags must be set. For example, a member with only the Pre instance child gives
            // false.
            return hasPost && hasPre;
        }
        #endregion
    }
}
