// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.PublicDomainObjects
{
    /// <summary>The properties of one server interface: its name, its id and the filter its nodes carry.</summary>
    public class OpcUaServerInterfaceProperties
    {
        public string Name { get; set; }

        public string FilterId { get; set; }

        public object Data { get; set; }

        public static OpcUaServerInterfaceProperties From(string name, string filterId, object data = null)
        {
            return new OpcUaServerInterfaceProperties { Name = name, FilterId = filterId, Data = data };
        }
    }
}
