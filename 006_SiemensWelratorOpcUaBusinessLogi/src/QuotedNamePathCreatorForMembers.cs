/*
 * Builds a dotted, quoted path for a block interface member in one of two forms: path mode keeps
 * array indices, type-name mode leaves them out. Each public entry first stores its array
 * formatter in the static BuildArrayStringFun. It then formats a data block member directly, or
 * walks up the parent chain collecting names, reverses them and puts the data block name first.
 * EvaluateCurrentName reads that shared field during the walk, so the entry must set it before
 * CreateComplexPathName runs, and the entry called last decides the format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class QuotedNamePathCreatorForMembers
    {
        private const char QuotationMark = '"';
        private const char Dot = '.';
        private const char Komma = ',';
        private const char ArrayStart = '[';
        private const char ArrayEnd = ']';

        public static string EvaluateQuotedTypeNameFromAMember(IMember member)
        {
            // In type-name mode an array element shows only its quoted array name, e.g. "Arr"
            // rather than "Arr"[1,0].
            BuildArrayStringFun = BuildArrayStringWithoutBrackets;
            {
                if (IsRootElement(member))
                {
                    return CreateOrdinaryPathName(member);
                }
                return CreateComplexPathName(member);
            }
        }

        public static string EvaluateQuotedPathNameFromAMember(IMember member)
        {
            // In path mode an array element keeps its indices, e.g. "Arr"[1,0].
            BuildArrayStringFun = BuildArrayStringWithBrackets;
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
        public static string CreateArrayPathName(IMember currentMember)
        {
            return EvaluateQuotedPathNameFromAMember(currentMember);
        }
        /// <summary>
        /// Only a member for which IsDatablock holds takes the short two-part path. Every other
        /// member goes through the parent walk.
        /// </summary>
        private static bool IsRootElement(IMember member)
        {
            if (member.IsDatablock())
            {
                return true;
            }
            return false;
        }

        private static bool IsArray(IMember item)
        {
            return IsArrayElement(item);
        }

        private static bool IsArrayElement(IMemberBase member)
        {
            if (member == null)
            {
                return false;
            }
            return member.MemberID.IsArrayElement;
        }

        /// <summary>
        /// Produces exactly two quoted parts, the data block name and the member name, e.g. block
        /// DB1 and member M give "DB1"."M".
        /// </summary>
        private static string CreateOrdinaryPathName(IMember member)
        {
            var plcBlock = member.GetDataBlock().GetName();

            var sb = new StringBuilder();
            sb.Append(QuotationMark);
            sb.Append(plcBlock);
            sb.Append(QuotationMark);
            sb.Append(Dot); 
            sb.Append(QuotationMark);  
            sb.Append(member.Name);   
            sb.Append(QuotationMark);
            return sb.ToString();
        }

        /// <summary>
        /// Joins the last index list of MemberID with commas, e.g. indices 1 and 0 give "1,0," and
        /// then "1,0" after the trim. A missing MemberID, no indices or an empty list gives an
        /// empty string, and the bracket formatter then writes empty brackets.
        /// </summary>
        private static string EvaluateArrayIndex(IMemberBase member)
        {
            var memberId = member.MemberID;
            
            if (memberId == null)
            {
                return string.Empty;
            }

            if (memberId.HasIndices == false)
            {
                return string.Empty;
            }

            var index = memberId.LastIndex.ToList();
            if (index.Count <= 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();      
            foreach (var i in index)
            {
                sb.Append(i.ToString());
                sb.Append(Komma);
            }

            return sb.ToString().TrimEnd(Komma);
        }

        /// <summary>
        /// An empty or missing block name gives an empty path. GetNameCollection returns null only
        /// for a null member, and that case already fails this check.
        /// </summary>
        private static string CreateComplexPathName(IMember currentMember)
        {
            var plcBlock = currentMember?.GetDataBlock()?.GetName();

            if (string.IsNullOrEmpty(plcBlock))
            {
                return string.Empty;
            }

            var names = GetNameCollection(currentMember);
            
            // Names are collected from the leaf upwards, so reversing them restores reading order
            // before the block name goes in front. For example, ["\"Arr\"[1,0]", "S", "D"] with
            // block B becomes B, D, S, "Arr"[1,0].
            names.Reverse();
            names.Insert(0, plcBlock);

            var sb = new StringBuilder();
            foreach (var nextNames in names)
            {
                // Null or empty names are left out so that no empty "" part appears. One example
                // is the name added when the walk ran past the top without reaching a data block.
                if (String.IsNullOrEmpty(nextNames))
                {
                    continue;
                }
                // Entries that HasDoubleQuotes or IsArray accept, such as the array formatter's
                // output, are appended unchanged. All other entries get quotes.
                if (nextNames.HasDoubleQuotes() || nextNames.IsArray())
                {
                    sb.Append(nextNames);
                    sb.Append(Dot);
                }
                else
                {
                    sb.Append(QuotationMark);
                    sb.Append(nextNames);
                    sb.Append(QuotationMark);
                    sb.Append(Dot); 
                }
            }
         
            // Removes the dot left after the last part.
            return sb.ToString().TrimEnd(Dot);
        }

        /// <summary>
        /// Walks from the member up the GetParent chain. It stops at the first member for which
        /// IsDatablock holds, or at null, and returns the names leaf first.
        /// </summary>
        private static List<string> GetNameCollection(IMember currentMember)
        {
            if (currentMember == null)
            {
                return null;
            }

            IMember lastMember = null;

            var nameCollection = new List<string>();
            while (currentMember != null && !currentMember.IsDatablock())
            {
                // Sections are skipped but still recorded as lastMember, so the member above a
                // section is judged by the section's array flag.
                if (!IsValid(currentMember))
                {
                    lastMember = currentMember;
                    currentMember = currentMember.GetParent();
                    continue;
                }

                // The member right above an array element is the array itself. Its name is already
                // inside the element's formatted string, so adding it again would repeat the array
                // name.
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

            // The data block member's own name is added here unless the last visited member was an
            // array element. CreateComplexPathName adds the block name at the front.
            if (!IsArray(lastMember))
            {
                nameCollection.Add(currentMember?.Name);
            }

            return nameCollection;
        }

        private static bool IsValid(IMember member)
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

        /// <summary>
        /// A plain member contributes its own name. An array element contributes whatever the
        /// currently selected formatter returns.
        /// </summary>
        private static string EvaluateCurrentName(IMember member)
        {
            if (IsArrayElement(member)==false)
            {
                return member.Name;
            }

            return BuildArrayString(member);
        }


        private static Func<IMember, string> BuildArrayStringFun;

        /// <summary>
        /// Uses the parent's name, which is the array name, because the element itself only carries
        /// indices. An empty parent name gives an empty string, and the element is then dropped
        /// from the path.
        /// </summary>
        private static string BuildArrayStringWithoutBrackets(IMember member)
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
        /// Works like the type-name form but adds the element's indices in square brackets, e.g.
        /// parent Arr with indices 1 and 0 gives "Arr"[1,0].
        /// </summary>
        private static string BuildArrayStringWithBrackets(IMember member)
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

        private static string BuildArrayString(IMember member)
        {
            return BuildArrayStringFun?.Invoke(member);
        }
    }
}
