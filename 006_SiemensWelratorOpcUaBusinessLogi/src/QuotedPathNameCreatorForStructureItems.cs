/*
 * Builds a dotted, quoted path for a structure item, judging array items by the shape of their
 * name rather than by member data. Each public entry first stores its array formatter in the
 * static BuildArrayStringFun. The root item yields just its quoted name. Any other item is walked
 * up through Parent to its Root, the collected names are reversed and the root name is put first.
 * The walk reads the shared formatter, so the entry must set it before the path is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Siemens.Automation.DomainServices.StructureProvider;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{    
    internal class QuotedPathNameCreatorForStructureItems
    {
        private const char QuotationMark = '"';
        private const char Dot = '.';

        /// <summary>
        /// In type-name mode an array-named item contributes only its quoted array name.
        /// </summary>
        public static string EvaluateQuotedTypeNameFromAStructureItem(IStructureItem structureItem)
        {
            BuildArrayStringFun = BuildArrayStringWithoutBrackets;
            {
                if (IsRootElement(structureItem))
                {
                    return CreateSinglePathName(structureItem);
                }

                return CreateComplexPathName(structureItem);
            }
        }

        /// <summary>
        /// In path mode an array-named item contributes its quoted array name followed by its
        /// indices.
        /// </summary>
        public static string EvaluateQuotedPathNameFromAStructureItem(IStructureItem structureItem)
        {
            BuildArrayStringFun = BuildArrayStringWithBrackets;
            {
                if (IsRootElement(structureItem))
                {
                    return CreateSinglePathName(structureItem);
                }

                return CreateComplexPathName(structureItem);
            }
        }

        /// <summary>
        /// An item without a Root never counts as root and always goes through the complex path.
        /// </summary>
        private static bool IsRootElement(IStructureItem item)
        {
            var root = item?.Root;
            if (root == null)
            {
                return false;
            }

            return item.IsEqual(root);
        }

        /// <summary>
        /// Array detection rests only on the item's name text. A null item or an empty name is
        /// never treated as an array.
        /// </summary>
        private static bool IsArray(IStructureItem item)
        {
            if (string.IsNullOrEmpty(item?.Name))
            {
                return false;
            }

            return item.Name.IsArray();
        }


        /// <summary>
        /// The root case yields a single quoted name, e.g. root DB1 gives "DB1".
        /// </summary>
        private static string CreateSinglePathName(IStructureItem item)
        {
            var sb = new StringBuilder();
            sb.Append(QuotationMark);
            sb.Append(item?.Name);
            sb.Append(QuotationMark);
            return sb.ToString();
        }

        /// <summary>
        /// Takes the array name out of the item's own name. If that fails, an empty string is
        /// returned and the item drops out of the path.
        /// </summary>
        private static string BuildArrayStringWithoutBrackets(IStructureItem structureItem)
        {
            string itemName = structureItem?.Name;

            if (string.IsNullOrEmpty(itemName))
            {
                return string.Empty;
            }

            string arrayName = itemName.NameOfArray();

            if (string.IsNullOrEmpty(arrayName))
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            sb.Append(QuotationMark);
            sb.Append(arrayName);
            sb.Append(QuotationMark);        
            return sb.ToString();
        }

        /// <summary>
        /// Needs both the array name and the index part from the item's name. If either is missing
        /// the result is empty, and the item is left out of the path.
        /// </summary>
        private static string BuildArrayStringWithBrackets(IStructureItem structureItem)
        {
            string itemName = structureItem?.Name;

            if (string.IsNullOrEmpty(itemName))
            {
                return string.Empty;
            }

            string arrayName = itemName.NameOfArray();
            if (string.IsNullOrEmpty(arrayName))
            {
                return string.Empty;
            }

            string arrayIndices = itemName.IndicesOfArray();
            if (string.IsNullOrEmpty(arrayIndices))
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            sb.Append(QuotationMark);
            sb.Append(arrayName);
            sb.Append(QuotationMark);
            sb.Append(arrayIndices);
            return sb.ToString();
        }


        private static Func<IStructureItem, string> BuildArrayStringFun;
       
        private static string BuildArrayString(IStructureItem structureItem)
        {
            return BuildArrayStringFun?.Invoke(structureItem);            
        }


        /// <summary>
        /// A plain item contributes its name. An array-named item contributes whatever the
        /// formatter selected by the last entry call returns.
        /// </summary>
        private static string EvaluateCurrentStructName(IStructureItem structureItem)
        {
            if (IsArray(structureItem)==false)
            {
                return structureItem.Name;
            }
          
            return BuildArrayString(structureItem);            
        }

        /// <summary>
        /// A missing root or an empty root name gives an empty path.
        /// </summary>
        private static string CreateComplexPathName(IStructureItem item)
        {      
            if (string.IsNullOrEmpty(item?.Root?.Name))
            {
                return string.Empty;
            }

            var rootOfTree = item.Root;
            var fullPath = GetNameCollection(item);
            
            if (fullPath == null)
            {
                return string.Empty;
            }

            fullPath.Reverse();
            // The walk never adds the root itself, so its name is added only here, at the front,
            // after the reversal.
            fullPath.Insert(0, rootOfTree.Name);

            var stringBuilder = new StringBuilder();
            foreach (var nextName in fullPath)
            {
                if (nextName.HasDoubleQuotes() || nextName.IsArray())
                {
                    stringBuilder.Append(nextName);
                    stringBuilder.Append(Dot);
                }
                else
                {
                    stringBuilder.Append(QuotationMark);
                    stringBuilder.Append(nextName);
                    stringBuilder.Append(QuotationMark);
                    stringBuilder.Append(Dot);
                }
            }

            return stringBuilder.ToString().TrimEnd(Dot);
        }

        
        /// <summary>
        /// Walks from the item up through Parent until reaching the item that equals Root. A null
        /// parent stops the walk early and leaves the names collected so far.
        /// </summary>
        private static List<string> GetNameCollection(IStructureItem currentItem)
        {
            var rootOfTree = currentItem?.Root;

            if (rootOfTree == null)
            {
                return null;
            }

            IStructureItem lastItem = null;

            var tempCollection = new List<string>();           
            while (rootOfTree.Equals(currentItem) == false)
            {
                if (!IsValid(currentItem))
                {
                    break;
                }

                // The item right above an array-named item is left out, because the array string
                // already names the array.
                if (IsArray(lastItem)==false)
                {
                    string currentName = EvaluateCurrentStructName(currentItem);

                    if (!string.IsNullOrEmpty(currentName))
                    {
                        tempCollection.Add(currentName);
                    }
                }

                lastItem = currentItem;
                currentItem = currentItem.Parent;
            }

            return tempCollection;
        }


        private static bool IsValid(IStructureItem item)
        {
            return item != null;
        }
    }
}
