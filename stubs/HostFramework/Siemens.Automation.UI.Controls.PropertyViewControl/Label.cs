// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>Ids of the property view's Label entries, as its pages name them.</summary>
    public static class Label
    {
        public const string LabelMethod = "label_Method";
        public const string LabelMethodList = "label_MethodList";
        public const string LabelReadWriteList = "label_ReadWriteList";
    }
}
