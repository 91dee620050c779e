// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>Ids of the property view's Section entries, as its pages name them.</summary>
    public static class Section
    {
        public const string InputOutput = "section_InputOutput";
        public const string Inputs = "section_Inputs";
        public const string Method = "section_Method";
        public const string MethodList = "section_MethodList";
        public const string Outputs = "section_Outputs";
        public const string ReadWriteList = "section_ReadWriteList";
    }
}
