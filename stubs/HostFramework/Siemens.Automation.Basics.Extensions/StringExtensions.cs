// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);
    }
}
