// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public class ErrorState
    {
        public static dynamic Error { get; set; }
        public static dynamic Hide { get; set; }
        public static dynamic Info { get; set; }
        public static dynamic NoError { get; set; }
        public static dynamic None { get; set; }
        public static dynamic OK { get; set; }
        public static dynamic Ok { get; set; }
        public static dynamic Valid { get; set; }
        public static dynamic Warning { get; set; }
        public static dynamic WarningError { get; set; }
    }
}
