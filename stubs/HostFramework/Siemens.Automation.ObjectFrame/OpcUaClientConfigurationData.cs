// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class OpcUaClientConfigurationData
    {
        public static dynamic CreateInstance(params object[] args) => null;
        public static dynamic OpcUaAssociatedInterface { get; set; }
        public static dynamic OpcUaNodeListContainers { get; set; }
    }
}
