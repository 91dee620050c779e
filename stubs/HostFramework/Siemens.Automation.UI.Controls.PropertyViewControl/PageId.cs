// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>Ids of the property view's PageId entries, as its pages name them.</summary>
    public static class PageId
    {
        public const string BlockParameter = "BlockParameter";
        public const string DataAccess = "DataAccess";
    }
}
