using OmServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Builds, quotes and splits dotted variable path names.
    /// </summary>
    internal static class StringExtension
    {
        /// <summary>
        /// Returns a string with double quotes, the double quotes make it a tag variable within the simatic s7 driver
        /// </summary>
        /// <param name="s">the name path</param>
        /// <returns>the modified string</returns>
        public static string DoubleQuoteAPathnameForATag(this string s)
        {
            return AddDoubleQuotes(s);
        }

        ///<summary>
        /// returns a string witouth dots and without quoted strings.
        /// For instance "hello.world" -> hello
        ///</summary>
        public static string GetDataBlockName(this string s)
        {
            // A path without a dot is returned unchanged, quotes included. Only the dotted form
            // has its quotes stripped.
            if (s.Contains(".") == false)
                return s;

            List<string> tokens = s.Split('.').ToList();
            if (tokens.Count > 0)
            {
                // Split always yields at least one token, so the first token is always available.
                // For example, "\"A\".b" gives A.
                return tokens[0].RemoveDoubleQuotes();
            }

            return s;
        }

        /// <summary>
        /// Returns a string with double quotes, the double quotes make it a opc variable within the simatic s7 driver
        /// </summary>
        /// <param name="s">the name path</param>
        /// <returns>the modified string</returns>
        public static string DoubleQuoteAPathname(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;

            //no dot, so do not need various double quotes
            if (s.Contains(".") == false)
            {
                // AddDoubleQuotes leaves a string unchanged if it already contains a quote
                // anywhere.
                return s.AddDoubleQuotes();
            }

            //split the name path into tokens
            List<string> tokens = s.Split('.').ToList();

            //join the tokens with double quotes
            StringBuilder builder = new StringBuilder();
            foreach (string token in tokens)
            {
                // Each token is quoted separately, so a.b becomes "a"."b". An array token such as
                // x[1] becomes "x[1]".
                builder.Append(token.AddDoubleQuotes());
                builder.Append(".");
            }

            string temp = builder.ToString();
            if (string.IsNullOrEmpty(temp))
                return string.Empty;
            // Removes the trailing dot added after the last token. Only dots are trimmed, so an
            // empty token still keeps its quotes.
            return temp.TrimEnd('.');
        }

        public static string ConcatenateAndAddDoubleQuotes(this string s, string toConcatenate)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(s.AddDoubleQuotes());
            builder.Append(".");
            builder.Append(toConcatenate.AddDoubleQuotes());

            return builder.ToString();
        }

        public static string Concatenate(this string s, string toConcatenate)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(s);
            builder.Append(toConcatenate);
            return builder.ToString();
        }

        /// <summary>
        /// indicates if double quotes exists
        /// </summary>
        public static bool HasDoubleQuotes(this string s)
        {
            return s.Contains("\"");
        }

        /// <summary>
        /// returns the array indices part of the string, if the string has array indices
        /// </summary>
        public static string IndicesOfArray(this string s)
        {
            //checks if it ends with a "]"
            if (s.EndsWith("]") == false)
                return string.Empty;

            //eq not camelCase[1 ->no valid array expression
            if (s.Contains("[") == false)
                return string.Empty;


            // Takes the last bracket group. For "a[1][2]" the result is "[2]".
            int indexOfBracketPair = s.LastIndexOf("[", System.StringComparison.Ordinal);
            return s.Substring(indexOfBracketPair);
        }

        /// <summary>
        /// returns the name part of the string before the array indices
        /// </summary>
        public static string NameOfArray(this string s)
        {
            //checks if it ends with a "]" 
            if (s.EndsWith("]") == false)
                return string.Empty;

            //eq not camelCase[1 ->no valid array expression
            if (s.Contains("[") == false)
                return string.Empty;


            // The counterpart of IndicesOfArray. For "a[1][2]" the result is "a[1]".
            int indexOfBracketPair = s.LastIndexOf("[", System.StringComparison.Ordinal);
            return s.Substring(0, indexOfBracketPair);
        }

        /// <summary>
        /// checks if it is an array, if the string has array indices
        /// </summary>
        public static bool IsArray(this string s)
        {
            //checks if it ends with a "]"
            if (s.EndsWith("]") == false)
                return false;

            //eq not camelCase[1 ->no valid array expression
            if (s.Contains("[") == false)
                return false;


            //checks if it is a one dimensional or multi dimensional array by searching for a comma
            int indexOfBracketPair = s.LastIndexOf("[", System.StringComparison.Ordinal);
            // Only the last bracket group is checked. Its content decides between the
            // one-dimensional and the multi-dimensional test.
            string array = s.Substring(indexOfBracketPair);
            if (array.Contains(",") == false)
                return IsSingelArray(array);
            return IsMultiDimensionalArray(array);
        }

        private static bool IsMultiDimensionalArray(string array)
        {
            // example -> [1,25]
            var splittedArray = array.TrimStart('[').TrimEnd(']').Split(',').ToList();
            // Split always returns at least one element, so this is never true. Empty parts such
            // as "[1,]" fail in IsNumber instead.
            if (splittedArray.Count == 0)
                return false;
            // Every part must parse as an int. For example, "[1,25]" gives true and "[1..2]" gives
            // false.
            return splittedArray.All(portion => IsNumber(portion));
        }

        private static bool IsSingelArray(string array)
        {
            //example [2]
            return IsNumber(array.TrimStart('[').TrimEnd(']'));
        }

        public static bool IsNumber(this string s)
        {
            // Uses int.TryParse with the current culture. Surrounding whitespace and a sign are
            // accepted, so " -3" counts as a number.
            return int.TryParse(s, out var _);
        }

        /// <summary>
        /// Adds double quotes to the string.
        /// </summary>
        public static string AddDoubleQuotes(this string s)
        {
            // A string with any quote character anywhere is returned as is, so a partly quoted
            // path is not quoted again.
            if (s.HasDoubleQuotes())
                return s;
            StringBuilder builder = new StringBuilder();
            builder.Append("\"");
            builder.Append(s);
            builder.Append("\"");
            return builder.ToString();
        }

        /// <summary>
        /// Removes double quotes to the string.
        /// </summary>
        public static string RemoveDoubleQuotes(this string s)
        {
            return s.Replace("\"", "");
        }

        public static string UpdateLocalPath(this string s, string oldDbName, string newDbName)
        {
            // Replaces only the first occurrence, the leading DB name. For example, "Db.Db1" with
            // "Db" changed to "X" becomes "X.Db1".
            int index = s.IndexOf(oldDbName, System.StringComparison.Ordinal);
            if (index < 0)
                return s;
            return s.Substring(0, index) + newDbName + s.Substring(index + oldDbName.Length);
        }

        public static string UpdateLocalPath(this string s, string newDbName)
        {
            if (s.Contains(".") == false)
                return newDbName;

            //replace only the ds name
            string[] tokens = s.Split('.');
            // Split always returns at least one element, so this branch is never taken.
            if (tokens.Length == 0)
            {
                return newDbName;
            }

            // Every token is requoted on the way out, so an unquoted input such as a.b comes back
            // as "new"."b".
            tokens[0] = newDbName;
            //join the tokens again
            StringBuilder builder = new StringBuilder();
            foreach (string token in tokens)
            {
                builder.Append(token.AddDoubleQuotes());
                builder.Append(".");
            }

            string currentStruct = builder.ToString();
            return currentStruct.TrimEnd('.');
        }


        /// <summary>
        /// Tries to dissect a path for structure target resources (DB).
        /// </summary>
        /// <param name="s">The resource path</param>
        /// <returns>The data block name. An empty string is returned if the path is no DB resource.</returns>
        public static string ExtractDataBlockNameFromLocalPath(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;

            if (s.Contains(".") == false)
                return s;

            List<string> tokens = s.Split('.').ToList();
            if (tokens.Count == 0)
                return string.Empty;

            //targetName is the DB datablock name.
            string targetName;
            string dummy;
            // Only the first dot token is dissected. A quoted DB name that itself contains dots is
            // already cut at the split.
            if (TryDissectPathForStructureTarget(tokens[0], out targetName, out dummy) == false)
                return string.Empty;

            return targetName;
        }

        /// <summary>
        /// Tries to dissect a path for structure target resources (DB).
        /// </summary>
        /// <param name="targetPath">The resource path</param>
        /// <param name="targetName">If path dissection succeeds, this is the name of the structure (e.g. DB name). Null if dissection fails.</param>
        /// <param name="itemPath">If path dissection succeeds, this is the sub path prefix. Null if dissection fails.</param>
        /// <returns>Method returns true to indicate success. False is returned if the path is no DB resource.</returns>
        public static bool TryDissectPathForStructureTarget(string targetPath, out string targetName, out string itemPath)
        {
            targetName = null;
            itemPath = null;

            // On failure both out values stay null, as documented.
            if (string.IsNullOrWhiteSpace(targetPath) == true)
                return false;

            targetPath = targetPath.Trim();

            //This deals correctly with quoted strings. E.g. DB."Simple[1]".Value.
            int indexOfClosingQuote;
            if (targetPath.StartsWith("\""))
            {
                // The quoted name ends at the next quote. Everything after it, including a leading
                // dot, becomes itemPath. For example, "\"DB\".x" gives DB and ".x".
                indexOfClosingQuote = targetPath.IndexOf("\"", 1, System.StringComparison.Ordinal);
                // An index of 1 means an empty name (""), and -1 means there is no closing quote.
                // Both are rejected.
                if (indexOfClosingQuote > 1)
                {
                    targetName = targetPath.Substring(1, indexOfClosingQuote - 1); // Remove quotes from string.
                    itemPath = targetPath.Substring(indexOfClosingQuote + 1);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // The name ends at the first dot, bracket or quote. For example, "DB[2].a" gives DB
            // and "[2].a".
            int indexOfStructureOperator = targetPath.IndexOfAny(new[] { '.', '[', '"' });
            if (indexOfStructureOperator < 0)
            {
                // For some targets, no item path is passed at all (e.g. "TOProcess_Statistics.statisticsData.writeTimestamp". Here TOProcess_Statistics would already be DB name.).
                // Don't dissect. Take target path as is. The OPC UA FW will check for validity.
                targetName = targetPath;
                itemPath = string.Empty;
                return true;
            }
            else if (indexOfStructureOperator == 0)
            {
                // A path that starts with a dot or a bracket has no name, so it is rejected.
                return false;
            }


            //targetName is the DB datablock name.
            targetName = targetPath.Substring(0, indexOfStructureOperator);
            itemPath = targetPath.Substring(indexOfStructureOperator);
            return true;
        }

    }
}
