// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A named parameter of a query.</summary>
    public class QueryParameter
    {
        public object Value { get; set; }
    }
}
