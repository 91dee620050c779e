using System.Globalization;
using System.Linq;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// IPv4 addresses for the wizards: conversions between text, bytes and numbers, checks, and the
    /// addresses of the network nodes of an interface.
    /// </summary>
    internal static class WizardAddressUtilitiesIp
    {
        /// <summary>"192.168.0.1" as four bytes; an empty text as the empty address 0.0.0.0; null for other text that is no IPv4 address.</summary>
        public static byte[] ConvertToByteArray(string address)
        {
            if (address?.Trim().Length == 0)
            {
                return new byte[4];
            }
            string[] octets = ConvertToStringArray(address);
            if (octets == null)
            {
                return null;
            }
            var bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(octets[i], NumberStyles.None, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return bytes;
        }

        /// <summary>An address given as a number as its four bytes, the highest first.</summary>
        public static byte[] ConvertToByteArray(long address)
        {
            return new[] { (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address };
        }

        /// <summary>The four parts of an address text; null when it has not four parts.</summary>
        public static string[] ConvertToStringArray(string address)
        {
            string[] octets = address?.Trim().Split('.');
            return octets != null && octets.Length == 4 ? octets : null;
        }

        /// <summary>Four bytes as "a.b.c.d"; an empty text for anything else.</summary>
        public static string ConvertToString(byte[] address)
        {
            return address != null && address.Length == 4 ? string.Join(".", address.Select(b => b.ToString(CultureInfo.InvariantCulture))) : string.Empty;
        }

        /// <summary>An address given as a number as "a.b.c.d".</summary>
        public static string ConvertToString(long address)
        {
            return ConvertToString(ConvertToByteArray(address));
        }

        /// <summary>The address as a number, the first byte highest.</summary>
        public static long ConvertToInt64(byte[] address)
        {
            return address == null ? 0 : address.Aggregate(0L, (value, b) => (value << 8) | b);
        }

        /// <summary>A MAC address given as a number as its six bytes, the highest first.</summary>
        public static byte[] ConvertToByteArrayMacAddr(long macAddress)
        {
            var bytes = new byte[6];
            for (int i = 5; i >= 0; i--)
            {
                bytes[i] = (byte)(macAddress & 0xFF);
                macAddress >>= 8;
            }
            return bytes;
        }

        /// <summary>True for the address 0.0.0.0.</summary>
        public static bool IsEmpty(long address)
        {
            return address == 0;
        }

        /// <summary>A unicast IPv4 address: four parts, not 0.0.0.0, not the broadcast address, not multicast.</summary>
        public static bool IsValid(string address)
        {
            byte[] bytes = ConvertToByteArray(address);
            return bytes != null && !IsEmpty(ConvertToInt64(bytes)) && ConvertToInt64(bytes) != 0xFFFFFFFFL && !IsValidMulticast(address);
        }

        /// <summary>An address a partner (or interface) can have: a valid unicast address.</summary>
        public static bool IsValid(object partner, string address)
        {
            return IsValid(address);
        }

        /// <summary>An IPv4 multicast address (224.0.0.0 to 239.255.255.255).</summary>
        public static bool IsValidMulticast(string address)
        {
            byte[] bytes = ConvertToByteArray(address);
            return bytes != null && bytes[0] >= 224 && bytes[0] <= 239;
        }

        public static string GetAddress(ICoreObject node)
        {
            return NodeData(node)?.Address ?? string.Empty;
        }

        /// <summary>The address of the node as a number; 0 when it has none.</summary>
        public static long GetNodeIpAddress(ICoreObject node)
        {
            return ConvertToInt64(ConvertToByteArray(GetAddress(node)));
        }

        public static string GetNodeClusterIpAddressString(ICoreObject node)
        {
            return NodeData(node)?.ClusterIpAddress ?? string.Empty;
        }

        public static long GetNodeClusterIpAddress(ICoreObject node)
        {
            return ConvertToInt64(ConvertToByteArray(GetNodeClusterIpAddressString(node)));
        }

        /// <summary>True when the user program sets the address of the node.</summary>
        public static bool IpAddrFromUserProgram(ICoreObject node)
        {
            return NodeData(node)?.IpAddressFromUserProgram ?? false;
        }

        /// <summary>True when the node gets its address in another way (e.g. from a server).</summary>
        public static bool IpSuiteViaOtherPath(ICoreObject node)
        {
            return NodeData(node)?.IpSuiteViaOtherPath ?? false;
        }

        public static bool IsInterfaceDeactivated(ICoreObject node)
        {
            return NodeData(node)?.IsDeactivated ?? false;
        }

        /// <summary>True when the configuration gives the node its address: neither the user program nor another way does.</summary>
        public static bool NodeHasIpAddressFromConfiguration(ICoreObject node)
        {
            INodeData data = NodeData(node);
            return data != null && !data.IpAddressFromUserProgram && !data.IpSuiteViaOtherPath;
        }

        private static INodeData NodeData(ICoreObject node)
        {
            return node?.GetAttributeSet(typeof(INodeData)) as INodeData;
        }
    }
}
