// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;

namespace Siemens.Automation.DomainServices.Interfaces
{
    /// <summary>What the features of a node (its attribute NodeFeatures) tell.</summary>
    public static class NodeFeaturesExtensions
    {
        /// <summary>True when the node's features mark its interface invisible.</summary>
        public static bool IsInterfaceHidden(this NodeFeatures nodeFeatures, string nodeName)
        {
            return (nodeFeatures & NodeFeatures.Interface_Invisible) == NodeFeatures.Interface_Invisible;
        }
    }
}
