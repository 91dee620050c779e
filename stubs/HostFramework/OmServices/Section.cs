// Part of the stand-in for the host framework.

namespace OmServices
{
    public class Section
    {
        public static dynamic ForVirtualBlock { get; set; }
        public static dynamic InOut { get; set; }
        public static dynamic Input { get; set; }
        public static dynamic Output { get; set; }

        public const string InputOutput = "section_InputOutput";

        public const string Inputs = "section_Inputs";

        public const string Method = "section_Method";

        public const string MethodList = "section_MethodList";

        public const string Outputs = "section_Outputs";

        public const string ReadWriteList = "section_ReadWriteList";
    }
}
