using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Creates a path to the element. The individual path components are separated by dots and are embedded in quotes.<para />
    /// This is the representation of a path that can be inserted directly into a field or expression in the TIA-Portal.<para />
    /// e. g.
    /// <example>
    ///     "DataBlock_1"."StructMember"."ArrayMember"[1,0]
    /// </example>
    /// 
    /// Depending on the selected node type, the path is determined in different ways.<para />
    /// <list type="bullet">
    ///     <item>
    ///         <term>
    ///             Local Data
    ///         </term>
    ///         <description>
    ///                 Only local data (start values) of the element can be used in TIA-Portal. 
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <term>
    ///             Data
    ///         </term>
    ///         <description>
    ///             Contains the path for the data types: Tag, TechnologicalObject, DataBlock, Array, Struct.
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <term>
    ///             TypeName
    ///         </term>
    ///         <description>
    ///             The path to the data type used (e.g. for a copy & paste operation).
    ///         </description>
    ///     </item>
    /// </list>
    /// </summary>
    internal class QuotedNamePathCreator
    {

        /// <summary>
        /// Path to the local data
        /// </summary>
        public static string QuoteLocalData(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (node.LocalData == null)
            {
                return null;
            }
            var localData = node.LocalData.ToString();
            
            return localData.DoubleQuoteAPathname();
        }


        /// <summary>
        /// TypeName: The path from the selected element to the object type that is used by TIA Portal.
        /// </summary>
        public static string QuoteTypeName(UaDataWelratorElementNode node)
        {
            // Returns an empty string for a null node, unlike QuoteLocalData, which returns null.
            if (node == null)
            {
                return string.Empty;
            }

            // Technology objects, data blocks and tags share the tag quoting of QuotedNamePath;
            // the order of these checks decides which branch wins when a node has several flags.
            if (node.IsTechnologyObject)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }

            if (node.IsDatablock)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }

            if (node.IsTag)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }
         
            // Structured elements are resolved through the member or structure item behind the
            // node, because QuotedNamePath alone does not carry array indices.
            if (node.IsStructuredElement)
            {               
                return EvaluateQuotedTypeNameFromAStructuredElement(node);
            }

            // Virtual method folders return VirtualLocalData unchanged, without any quoting added
            // here.
            if (node.IsVirtualMethodFolder)
            {
                return EvaluateQuotedPathFromVirtualMethodFolder(node);
            }
            
            // Fallback for all other node kinds: plain quoting of QuotedNamePath.
            return node.QuotedNamePath.DoubleQuoteAPathname();
        }

        /// <summary>
        /// Quoted path name of the element
        /// </summary>
        public static string QuotePathName(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            if (node.IsTechnologyObject)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }

            if (node.IsDatablock)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }

            if (node.IsTag)
            {
                return node.QuotedNamePath.DoubleQuoteAPathnameForATag();
            }            

            if (node.IsStructuredElement)
            {                
                return EvaluateQuotedPathNameFromAStructuredElement(node);
            }

            if (node.IsVirtualMethodFolder)
            {
                return EvaluateQuotedPathFromVirtualMethodFolder(node);
            }               

            return node.QuotedNamePath.DoubleQuoteAPathname();
        }


        /// <summary>
        /// Path for the current element (array).
        /// </summary>
        public static string QuotedNamePathOfAnArrayElement(IMember member)
        {
            return QuotedNamePathCreatorForMembers.CreateArrayPathName(member);
        }


        private static string EvaluateQuotedPathFromVirtualMethodFolder(UaDataWelratorElementNode node)
        {
            return node.VirtualLocalData;
        }


        /// <summary>
        /// Type name variant: array elements are reduced to the quoted array name without indices,
        /// so the path names the type rather than one element.
        /// </summary>
        private static string EvaluateQuotedTypeNameFromAStructuredElement(UaDataWelratorElementNode node)
        {
            IStructureItem item = node?.ElementNode?.GetService<IStructureItem>();

            // Without a structure item, the node's own path is quoted as one piece.
            if (item == null)
            {
                return node?.QuotedNamePath.AddDoubleQuotes();
            }

            // Items that expose an IMember use the member-based builder; the rest are resolved by
            // the structure tree.
            IMember member = item.GetService<IMember>();
            if (member == null)
            {
                return QuotedPathNameCreatorForStructureItems.EvaluateQuotedTypeNameFromAStructureItem(item);
            }

            return QuotedNamePathCreatorForMembers.EvaluateQuotedTypeNameFromAMember(member);
        }


        /// <summary>
        /// Path name variant: array elements keep their indices in brackets, for example
        /// "DB"."Arr"[1,0].
        /// </summary>
        private static string EvaluateQuotedPathNameFromAStructuredElement(UaDataWelratorElementNode node)
        {
            IStructureItem item = node?.ElementNode?.GetService<IStructureItem>();
            if (item == null)
            {
                return node?.QuotedNamePath.AddDoubleQuotes();
            }

            IMember member = item.GetService<IMember>();

            if (member == null)
            {
                return QuotedPathNameCreatorForStructureItems.EvaluateQuotedPathNameFromAStructureItem(item);
            }

            return QuotedNamePathCreatorForMembers.EvaluateQuotedPathNameFromAMember(member);
        }
    }
}
