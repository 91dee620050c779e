// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IDataAnyPointerPropertyAdapter
    {
        void SetRegexPattern(object p0);
        dynamic AnyPointerAdapterType { get; set; }
        void SetPropertyName(object p0);
        dynamic Mandatory { get; set; }
        void SetPropertyType(object p0);
        dynamic PropertyName { get; set; }
        dynamic RequestData { get; set; }
        dynamic AnyPointerPropertyAdapterChanged { get; set; }
        dynamic AnyPointerPropertyAdapterRequired { get; set; }
        dynamic AnyPointerPropertyAdapterValidValue { get; set; }
        void ClearCachedData();
        void OnPropertyChanged(object p0);
        void ForceValidation();
        bool Valid { get; set; }
        dynamic Value { get; set; }
        void SetValue(object p0, object p1);
    }
}
