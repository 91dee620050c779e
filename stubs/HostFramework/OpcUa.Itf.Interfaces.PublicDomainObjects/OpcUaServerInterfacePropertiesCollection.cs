// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace OpcUa.Itf.Interfaces.PublicDomainObjects
{
    /// <summary>The properties of the server interfaces of a controller, by filter id.</summary>
    public class OpcUaServerInterfacePropertiesCollection
    {
        private readonly List<OpcUaServerInterfaceProperties> m_Interfaces;

        public OpcUaServerInterfacePropertiesCollection(IEnumerable<OpcUaServerInterfaceProperties> interfaces)
        {
            m_Interfaces = (interfaces ?? Enumerable.Empty<OpcUaServerInterfaceProperties>()).ToList();
        }

        public IReadOnlyList<OpcUaServerInterfaceProperties> Interfaces => m_Interfaces;

        public static OpcUaServerInterfacePropertiesCollection PoolInterfaces(params OpcUaServerInterfaceProperties[] interfaces) => new OpcUaServerInterfacePropertiesCollection(interfaces);

        public static OpcUaServerInterfacePropertiesCollection PoolInterfaces(IEnumerable<OpcUaServerInterfaceProperties> interfaces)
        {
            return new OpcUaServerInterfacePropertiesCollection(interfaces);
        }

        public bool TryGetServerInterfaceProperties(string filterId, out OpcUaServerInterfaceProperties properties)
        {
            properties = m_Interfaces.FirstOrDefault(i => i.FilterId == filterId);
            return properties != null;
        }
    }
}
