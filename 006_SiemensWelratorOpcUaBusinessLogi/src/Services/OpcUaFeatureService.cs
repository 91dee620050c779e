using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// The OPC UA features of a controller: the controller's attribute "OpcUaFeatures" (the flag
    /// bits of <see cref="OpcUaFeatures.Feature"/>) when it has one, else the features of a current
    /// controller (server, client, container download, new subtypes, UDTs for client structures).
    /// </summary>
    internal class OpcUaFeatureService : IOpcUaFeatureService
    {
        internal const OpcUaFeatures.Feature DefaultFeatures =
            OpcUaFeatures.Feature.Server | OpcUaFeatures.Feature.Client | OpcUaFeatures.Feature.ServerContainerDownload |
            OpcUaFeatures.Feature.NewSubtypes | OpcUaFeatures.Feature.ClientGenerateUdtsForStructs;

        public OpcUaFeatures.Feature GetAllFeatures(ICoreObject controllerTarget)
        {
            if (controllerTarget == null)
            {
                return OpcUaFeatures.Feature.None;
            }
            object value = (controllerTarget as CoreObject)?.GetAttribute("OpcUaFeatures");
            if (value != null && int.TryParse(value.ToString(), out int bits))
            {
                return (OpcUaFeatures.Feature)bits;
            }
            return DefaultFeatures;
        }

        public bool IsFeatureSupported(ICoreObject controllerTarget, OpcUaFeatures.Feature feature)
        {
            return (GetAllFeatures(controllerTarget) & feature) == feature;
        }
    }
}
