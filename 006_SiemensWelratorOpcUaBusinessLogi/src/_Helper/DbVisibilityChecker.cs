/*
 * Decides whether a data node or a block interface member is visible. It combines the node's own
 * DB visibility with the HMI flags of its descendants. For a data node, methods and leaf elements
 * use IsDbVisible. Elements with children fall back to IsDbVisible when they are core objects;
 * otherwise every descendant member or structure item must be HMI accessible. The recursive
 * helpers share a ref flag that starts true and is cleared at the first inaccessible descendant;
 * nothing sets it back to true.
 */
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic._Helper
{
    /// <summary>
    /// Checks whether a simaitc element is declared as visible
    /// </summary>
    internal class DbVisibilityChecker
    {
        /// <summary>
        /// Check for visibility by passing the datanode (more UaDataSimaticElementNode)
        /// </summary>
        /// <param name="node">reference to the datanode</param>
        /// <returns>true if the element is visible; false in any other case</returns>
        public static bool IsVisible(IDataNode node)
        {
            // Any node that is not a UaDataWelratorElementNode, including null, counts as not
            // visible.
            var uaDataSimaticElementNode = node as UaDataWelratorElementNode;
            if (uaDataSimaticElementNode == null)
            {
                return false;
            }

            // Methods are judged by their own DB visibility, and their children are never
            // examined.
            if (uaDataSimaticElementNode.IsMethod)
            {
                return uaDataSimaticElementNode.IsDbVisible();
            }

            var elementNode = uaDataSimaticElementNode.ElementNode;
            // Leaves use their own DB flag; parents are judged from their descendants.
            return elementNode.HasChildren()
                   ? EvaluateVisibilityFromChildren(uaDataSimaticElementNode, elementNode)
                   : uaDataSimaticElementNode.IsDbVisible();
        }

        /// <summary>
        /// Checks the member for visibility
        /// </summary>
        /// <param name="member">member object to check</param>
        /// <returns>true if visible; false in all other cases</returns>
        public static bool IsVisible(IMember member)
        {
            if (member == null)
            {
                return false;
            }

            if (member.HasChildren() == false)
            {
                // A leaf member uses IsHmiVisible, whereas descendants below are checked with
                // IsHmiAccessible, which is a different flag.
                return member.IsHmiVisible;
            }

            // Starts true, so a member whose Children is null or contains only null entries counts
            // as visible.
            var isVisible = true;
            EvaluateVisibiltyFromMembersChildren(member, ref isVisible);
            return isVisible;
        }

        private static bool EvaluateVisibilityFromChildren(UaDataWelratorElementNode simaticElementNode,
                                                           IElementNode elementNode)
        {
            // For data blocks, tags, tag tables, folders, technology objects and constants, the
            // node's own DB flag decides and children are ignored.
            if (IsCoreObject(elementNode))
            {
                return simaticElementNode.IsDbVisible();
            }

            // The IMember service is tried before IStructureItem, so an element offering both is
            // judged by its member tree.
            var memberContainer = elementNode?.GetService<IMember>();
            if (memberContainer != null)
            {
                var isVisible = true;
                EvaluateVisibiltyFromMembersChildren(memberContainer, ref isVisible);
                return isVisible;
            }

            var structureItem = elementNode?.GetService<IStructureItem>();
            if (structureItem == null)
            {
                // An element with children but neither service counts as not visible.
                return false;
            }
            else
            {
                var isVisible = true;
                EvaluateVisibiltyFromStructureItemChildren(structureItem, ref isVisible);
                return isVisible;
            }
        }

        /// <summary>
        /// Depth-first walk. Take children A, which is accessible with an inaccessible child A1,
        /// and B, which is accessible. The recursion into A clears the flag at A1 and returns, then
        /// the outer loop still visits B, but the flag stays false, so the result is false.
        /// </summary>
        private static void EvaluateVisibiltyFromMembersChildren(IMemberContainer member, ref bool isVisible)
        {
            var memberList = member.Children;
            if (memberList == null)
            {
                return;
            }
            foreach (var childMember in memberList)
            {
                if (childMember == null)
                {
                    continue;
                }

                if (childMember.IsHmiAccessible == false)
                {
                    isVisible = false;
                    return;
                }

                // Recurses only when the child has children of its own; a null Children list
                // counts as zero.
                if ((childMember.Children?.Count ?? 0) > 0)
                {
                    EvaluateVisibiltyFromMembersChildren(childMember, ref isVisible);
                }
            }
        }

        /// <summary>
        /// Applies the same depth-first rule as the member walk, but on structure items and through
        /// their IsHmiAccessible() method.
        /// </summary>
        private static void EvaluateVisibiltyFromStructureItemChildren(IStructureItem structureItem, ref bool isVisible)
        {
            foreach (var childStructureItem in structureItem.Children)
            {
                if (childStructureItem.IsHmiAccessible() == false)
                {
                    isVisible = false;
                    return;
                }

                if ((childStructureItem.Children?.Count ?? 0) > 0)
                {
                    EvaluateVisibiltyFromStructureItemChildren(childStructureItem, ref isVisible);
                }
            }
        }

        private static bool IsCoreObject(IElementNode elementNode)
        {
            // A node counts as a core object when any one of these seven kinds flags is set.
            return elementNode.IsTechnologyObject || elementNode.IsDataBlock || elementNode.IsTag ||
                   elementNode.IsTagTable || elementNode.IsTagFolder || elementNode.IsProgramBlockFolder ||
                   elementNode.IsTagConstant;
        }
    }
}
