/*
 * Resolves and chooses data-type names for OPC UA server-interface nodes. EvaluateDataType
 * rewrites a node's NodeType and WelratorDataType through IDataTypeNameResolver, and for array
 * elements it resolves the parent member's quoted path instead. EvaluateSimaticNodeTypeStr picks
 * the type string of an element node: arrays and structs take their own branches, and every other
 * node uses WelratorNodeTypeStr with DataBlockDataType as fallback. The literal "Struct" marks an
 * inline struct, which is replaced by a concrete quoted type name where one can be found.
 */
using System;

using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.Extensions;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class SimaticNodeTypeEvaluator
    {
        /// <summary>
        /// A null simaticNode yields a null resolver, so the method returns before any node
        /// property is touched. Without a resolver the node stays unchanged.
        /// </summary>
        public static void EvaluateDataType(UaDataSimaticNode simaticNode, UaDataWelratorElementNode simaticElementNode)
        {
            var serviceFactory = simaticNode?.GetService<IServiceFactory>();
            var resolver = serviceFactory?.GetService<IDataTypeNameResolver>();
            if (resolver == null)
            {
                return;
            }

            var member = simaticElementNode?.ElementNode?.GetService<IMember>();
            // Both checks must hold, so only a single array element takes this branch and a whole
            // array does not.
            if (member != null && member.IsArrayOrArrayElement() && member.IsArrayElement())
            {
                // An element carries no type of its own. Both properties therefore get the same
                // name, resolved from the parent array's quoted path.
                var strWithoutIndex = QuotedNamePathCreatorForMembers.EvaluateQuotedPathNameFromAMember(member.GetParent());
                simaticNode.NodeType = resolver.ServerInterfaceResolve(strWithoutIndex);
                simaticNode.WelratorDataType = resolver.ServerInterfaceResolve(strWithoutIndex);
                return;
            }

            // In every other case, each property is resolved from its own current value.
            var nodeType = simaticNode.NodeType;
            simaticNode.NodeType = resolver.ServerInterfaceResolve(nodeType);

            var simaticDataType = simaticNode.WelratorDataType;
            simaticNode.WelratorDataType = resolver.ServerInterfaceResolve(simaticDataType);
        }

        public static string EvaluateSimaticNodeTypeStr(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            // Arrays are checked first, so an array of structs goes to the array branch and never
            // to the struct branch.
            if (node.IsArray)
            {
                return EvaluateSimaticNodeTypeStrForArray(node);
            }

            if (node.IsStruct)
            {
                return EvaluateSimaticNodeTypeStrForStruct(node);
            }

            var ret = node.WelratorNodeTypeStr;
            if (string.IsNullOrEmpty(ret))
            {
                ret = node.DataBlockDataType;
            }

            return ret;
        }

        /// <summary>
        /// This is a whole-string, case-insensitive match. "struct" matches, but "Array[0..1] of
        /// Struct" does not.
        /// </summary>
        private static bool IsInlineStruct(string str)
        {
            return String.Equals(s_Struct, str, StringComparison.InvariantCultureIgnoreCase);
        }

        private static string EvaluateSimaticNodeTypeStrForStruct(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            var member = node.ElementNode?.GetService<IMember>();
            if (member != null)
            {
                if (member.IsArrayOrArrayElement())
                {
                    // A whole array (not an element) whose type is a named type keeps that type
                    // string unchanged.
                    if (!member.IsArrayElement() && !IsInlineStruct(node.WelratorNodeTypeStr))
                    {
                        return node.WelratorNodeTypeStr;
                    }

                    // For an array element, or an array whose type is an inline struct, the type
                    // name is taken from the parent member.
                    var typeNameFromMember = QuotedNamePathCreatorForMembers.EvaluateQuotedTypeNameFromAMember(member.GetParent());
                    // The parent's type name replaces the node's type only when the node's own
                    // type is the inline "Struct".
                    if (!string.IsNullOrEmpty(typeNameFromMember) && IsInlineStruct(node.WelratorNodeTypeStr))
                    {
                        return typeNameFromMember;
                    }

                    return node.WelratorNodeTypeStr;
                }

                // A non-array member typed as an inline struct gets its own quoted type name, if
                // that name is not empty.
                if (IsInlineStruct(node.WelratorNodeTypeStr))
                {
                    var typeNameFromMember = QuotedNamePathCreatorForMembers.EvaluateQuotedTypeNameFromAMember(member);
                    if (!string.IsNullOrEmpty(typeNameFromMember))
                    {
                        return typeNameFromMember;
                    }
                }
            }

            var ret = node.WelratorNodeTypeStr;
            if (string.IsNullOrEmpty(ret))
            {
                ret = node.DataBlockDataType;
            }

            return ret;
        }

        /// <summary>
        /// Example: "Array[0..3] of Struct" with the quoted type name X becomes "Array[0..3] of X".
        /// Unlike IsInlineStruct, Contains and Replace match case-sensitively here.
        /// </summary>
        private static string EvaluateSimaticNodeTypeStrForArray(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            var typeName = StringHelper.QuotedTypeName(node);
            var ret = node.WelratorNodeTypeStr;
            if (string.IsNullOrEmpty(ret))
            {
                ret = node.DataBlockDataType;
            }

            var copyOfRet = ret;
            // ret can still be null when both source properties are null, and then it is returned
            // as is.
            if (copyOfRet != null && copyOfRet.Contains(s_Struct))
            {
                ret = copyOfRet.Replace(s_Struct, typeName);
            }

            return ret;
        }

        private static readonly string s_Struct = "Struct";
    }
}
