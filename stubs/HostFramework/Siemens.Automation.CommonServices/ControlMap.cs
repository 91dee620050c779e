// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public class ControlMap
    {
        public dynamic GetTreeNode(params object[] args) { return null; }
        public dynamic GetSection(params object[] args) { return null; }
        public dynamic TabId { get; set; }
    }
}
