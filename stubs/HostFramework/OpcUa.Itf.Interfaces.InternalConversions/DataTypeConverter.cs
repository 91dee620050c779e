// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.InternalConversions
{
    /// <summary>Converts type designations between the public domain objects and the nodeset model (kept as they are).</summary>
    public static class DataTypeConverter
    {
        public static object Convert(object type) => type;
    }
}
