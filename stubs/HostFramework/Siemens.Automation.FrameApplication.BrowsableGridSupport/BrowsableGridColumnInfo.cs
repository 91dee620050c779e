// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public class BrowsableGridColumnInfo
    {
        public string ColumnName { get; set; }
        public int ColumnWidth { get; set; }
        public string ResourceAssemblyName { get; set; }
        public string ResourceName { get; set; }
        public string ResourceId { get; set; }
        public string ToolTipTextResourceId { get; set; }
        public string ToolTipCascadeUri { get; set; }
        public int SortOrder { get; set; }
        public dynamic CellDescriptionFactory { get; set; }
        public bool Lock { get; set; }
        public bool ReadOnly { get; set; }
        public bool DisplaysHierarchy { get; set; }
        public bool AllowAutoFillout { get; set; }
        public dynamic DisplayStyle { get; set; }
        public dynamic Caption { get; set; }
        public bool AllowResize { get; set; }
        public bool CanChangeVisibility { get; set; }
        public bool CanBeOptimized { get; set; }
        public bool RightLock { get; set; }
        public bool DefaultVisibility { get; set; }
    }
}
