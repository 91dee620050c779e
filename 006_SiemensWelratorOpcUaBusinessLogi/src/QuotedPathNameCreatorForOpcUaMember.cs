/*
 * Builds a dotted, quoted path for a member proxy, with array indices in path mode or without them
 * in type-name mode. Each public entry first stores its array formatter in the static
 * BuildArrayStringFun. A member that equals its FirstLevelMember gets a two-part block-and-name
 * path. Any other member is walked upwards to that first-level member, its names are reversed and
 * the data block name is put first. The walk reads the shared formatter, so the entry must set it
 * before CreateComplexPathName runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class QuotedPathNameCreatorForOpcUaMember
    {
        private const char QuotationMark = '"';
        private const char Dot = '.';
        private const char Komma = ',';
        private const char ArrayStart = '[';
        private const char ArrayEnd = ']';

        /// <summary>
        /// In type-name mode array elements appear as the quoted array name without indices.
        /// </summary>
        public static string EvaluateQuotedTypeNameFromAMember(IMemberProxy member)
        {
            BuildArrayStringFun = BuildArrayStringWithoutBrackets;
            {
                if (IsRootElement(member))
                {
                    return CreateOrdinaryPathName(member);
                }
                return CreateComplexPathName(member);
            }
        }

        /// <summary>
        /// In path mode array elements appear with their indices, e.g. "Arr"[1,0].
        /// </summary>
        public static string EvaluateQuotedPathNameFromAMember(IMemberProxy member)
        {
            BuildArrayStringFun = BuildArrayStringWithBracket;
            {
                if (IsRootElement(member))
                {
                    return CreateOrdinaryPathName(member);
                }
                return CreateComplexPathName(member);
            }
        }


        /// <summary>
        /// Gives the same result as EvaluateQuotedPathNameFromAMember, so it also switches the
        /// shared formatter to the bracket form.
        /// </summary>
        public static string CreateArrayPathName(IMemberProxy currentMember)
        {
            return EvaluateQuotedPathNameFromAMember(currentMember);
        }


        /// <summary>
        /// Counts as root only when the member equals its own first-level member. A null member or
        /// a missing first-level member gives false.
        /// </summary>
        private static bool IsRootElement(IMemberProxy member)
        {
            return member?.FirstLevelMember?.IsEqual(member) == true;
        }


        private static bool IsArray(IMemberProxy item)
        {
            return IsArrayElement(item);
        }


        private static bool IsArrayElement(IMemberProxy member)
        {
            if (member == null)
            {
                return false;
            }
            return member.MemberID.IsArrayElement;
        }


        /// <summary>
        /// For a first-level member M in block DB1 the result is "DB1"."M".
        /// </summary>
        private static string CreateOrdinaryPathName(IMemberProxy member)
        {
            var memberDataBlockName = member.GetDataBlock().GetName();

            var stringBuilder = new StringBuilder();

            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(memberDataBlockName);
            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(Dot);
            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(member.Name);
            stringBuilder.Append(QuotationMark);
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Joins the last index list of MemberID with commas, e.g. 2 and 3 give "2,3". A missing
        /// id, no indices or an empty list gives an empty string.
        /// </summary>
        private static string EvaluateArrayIndex(IMemberProxy member)
        {
            var memberId = member.MemberID;

            if (memberId == null)
            {
                return string.Empty;
            }

            if (memberId.HasIndices==false)
            {
                return string.Empty;
            }

            var index = memberId.LastIndex.ToList();
            if (index.Count <= 0)
            {
                return string.Empty;
            }
           
            var stringBuilder = new StringBuilder();           
            foreach (var i in index)
            {    
                stringBuilder.Append(i.ToString());
                stringBuilder.Append(Komma);
            }
           
            return stringBuilder.ToString().TrimEnd(Komma);
        }


        /// <summary>
        /// A missing or empty data block name, or a member without a first-level member, ends in an
        /// empty path.
        /// </summary>
        private static string CreateComplexPathName(IMemberProxy currentMember)
        {
            var rootName = currentMember?.GetDataBlock()?.GetName();

            if (string.IsNullOrEmpty(rootName))
            {
                return string.Empty;
            }

            var nameCollection= GetNameCollection(currentMember);

            if (nameCollection == null)
            {
                return string.Empty;
            }

            // Names come leaf first, so reversing them puts the first-level name right after the
            // block name inserted at position 0.
            nameCollection.Reverse();
            nameCollection.Insert(0, rootName);

            var stringBuilder = new StringBuilder();
            foreach (var nextName in nameCollection)
            {
                // Already quoted or array-shaped entries are appended unchanged. Other entries are
                // wrapped in quotes, and every entry is followed by a dot that the final trim
                // removes from the end.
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
        /// Returns null when no first-level member exists, and CreateComplexPathName then returns an
        /// empty path.
        /// </summary>
        private static List<string> GetNameCollection(IMemberProxy currentMember)
        {
            // The first-level member marks where the walk stops, and its name closes the
            // collection.
            var rootOfTree = currentMember?.FirstLevelMember;

            if (rootOfTree == null)
            {
                return null;
            }

            IMemberProxy lastMember = null;

            var nameCollection = new List<string>();
            // The walk climbs through GetParent until it reaches the first-level member, or ends
            // at null if the chain never reaches it.
            while (currentMember != null && !rootOfTree.IsEqual(currentMember))
            {
                // A section is skipped without becoming lastMember. In a chain such as element,
                // section, array, the array is therefore still recognised as the element's parent
                // and skipped.
                if (!IsValid(currentMember))
                {
                    currentMember = currentMember.GetParent();
                    continue;
                }

                // The member directly above an array element is the array. Its name is already
                // inside the element's string, so it is not added twice.
                if (!IsArray(lastMember))
                {
                    string currenteName = EvaluateCurrentName(currentMember);

                    if (!string.IsNullOrEmpty(currenteName))
                    {
                        // only complete array names can be added
                        nameCollection.Add(IsArray(currentMember) ? currenteName : currentMember.Name);
                    }
                }

                lastMember = currentMember;
                currentMember = currentMember.GetParent();
            }
           
            // If the last member visited was an array element, the first-level member is that
            // array. Its name is already in the collection, so it is not added again.
            if (!IsArray(lastMember))
            {
                nameCollection.Add(rootOfTree.Name);
            }

            return nameCollection;
        }


        private static bool IsValid(IMemberProxy member)
        {
            if (member == null)
            {
                return false;
            }

            if (member.IsSection)
            {
                return false;
            }

            return true;
        }


        private static string EvaluateCurrentName(IMemberProxy member)
        {           
            if (IsArrayElement(member) == false)
            {
                return member.Name;
            }

            return BuildArrayString(member);
        }
        

        /// <summary>
        /// Shared by every call of this class and replaced by each public entry. BuildArrayString
        /// invokes it, so the entry must set it before the walk.
        /// </summary>
        private static Func<IMemberProxy, string> BuildArrayStringFun;

        /// <summary>
        /// The element's parent gives the array name. An empty parent name yields an empty string,
        /// and the element then drops out of the path.
        /// </summary>
        private static string BuildArrayStringWithoutBrackets(IMemberProxy member)
        {
            var parentName = member?.Parent?.Name;

            if (string.IsNullOrEmpty(parentName))
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(parentName);
            stringBuilder.Append(QuotationMark);
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Quoted parent name followed by the element's indices in brackets, e.g. "Arr"[1,0]. With
        /// no indices it gives "Arr"[].
        /// </summary>
        private static string BuildArrayStringWithBracket(IMemberProxy member)
        {
            var parentName = member?.Parent?.Name;

            if (string.IsNullOrEmpty(parentName))
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(parentName);
            stringBuilder.Append(QuotationMark);
            stringBuilder.Append(ArrayStart);
            stringBuilder.Append(EvaluateArrayIndex(member));
            stringBuilder.Append(ArrayEnd);
            return stringBuilder.ToString();
        }

        private static string BuildArrayString(IMemberProxy member)
        {
            return BuildArrayStringFun?.Invoke(member);        
        }
    }
}
