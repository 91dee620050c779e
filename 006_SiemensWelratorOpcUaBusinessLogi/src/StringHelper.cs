/*
 * Validation and formatting helpers for names entered as values. Each object overload returns
 * false, or an empty string, for anything that is not a string, and otherwise calls the matching
 * string overload. The quoting helpers pass a node straight to QuotedNamePathCreator.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class StringHelper
    {
        /// <summary>
        /// Inclusive limit: 128 characters pass and 129 exceed it.
        /// </summary>
        private const int s_AllowedNumberOfCharacters = 128;

        public static bool IsString(object inputValue)
        {
            return inputValue is string;
        }

        public static bool HasWhiteSpacesAtTheBeginningOrEnd(object inputValue)
        {
            // The argument `inputValue as string` has the static type string, so this calls the
            // string overload and does not recurse.
            return IsString(inputValue) && HasWhiteSpacesAtTheBeginningOrEnd(inputValue as string);
        }

        public static string TrimStartAndEnd(object inputValue)
        {
            // Non-string input, including null, gives an empty string.
            return IsString(inputValue) ? TrimStartAndEnd(inputValue as string) : string.Empty;
        }

        public static bool IsInputValueEmpty(object inputValue)
        {
            return IsString(inputValue) && IsInputValueEmpty(inputValue as string);
        }

        public static bool HasExceededAllowedNumberOfCharacters(object inputValue)
        {
            return IsString(inputValue) && HasExceededAllowedNumberOfCharacters(inputValue as string);
        }

        public static bool HasDoubleQuotes(object inputValue)
        {
            return IsString(inputValue) && HasDoubleQuotes(inputValue as string);
        }

        /// <summary>
        /// The string overloads expect a non-null argument.
        /// </summary>
        public static string TrimStartAndEnd(string inputValue)
        {
            return inputValue.TrimStart().TrimEnd();
        }

        public static bool IsInputValueEmpty(string inputValue)
        {
            // True for null, empty or whitespace-only input.
            return (string.IsNullOrEmpty(inputValue) || string.IsNullOrWhiteSpace(inputValue));
        }

        public static bool HasExceededAllowedNumberOfCharacters(string inputValue)
        {
            return inputValue.Length > s_AllowedNumberOfCharacters;
        }

        public static bool HasDoubleQuotes(string inputValue)
        {
            return inputValue.Contains("\"");
        }

        /// <summary>
        /// Example: " a" trims to length 1 against 2, so the result is true. "a " passes the first
        /// check and fails the second, so the result is also true.
        /// </summary>
        public static bool HasWhiteSpacesAtTheBeginningOrEnd(string inputValue)
        {
            if (inputValue.TrimStart().Length != inputValue.Length)
            {
                return true;
            }

            if (inputValue.TrimEnd().Length != inputValue.Length)
            {
                return true;
            }

            return false;
        }

        public static string QuotedLocalData(UaDataWelratorElementNode node)
        {
            return QuotedNamePathCreator.QuoteLocalData(node);
        }

        public static string QuotedPathName(UaDataWelratorElementNode node)
        {
            return QuotedNamePathCreator.QuotePathName(node);
        }

        public static string QuotedTypeName(UaDataWelratorElementNode node)
        {
            return QuotedNamePathCreator.QuoteTypeName(node);
        }
    }
}
