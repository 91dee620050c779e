// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class TypeDataUtilities
    {
        /// <summary>Whether a member's type data (its type name) is a plain, unnamed struct.</summary>
        public static dynamic IsPlainStruct(params object[] args) => args.Length > 0 && string.Equals(System.Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture)?.Trim(), "Struct", System.StringComparison.OrdinalIgnoreCase);
    }
}
