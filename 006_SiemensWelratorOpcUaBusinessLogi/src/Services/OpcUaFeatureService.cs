using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Tells which OPC UA features a controller supports. Every controller of this product line
    /// supports server and client, subtypes, UDT generation for structures and editing; structures
    /// and methods are no errors.
    /// </summary>
    public class OpcUaFeatureService : IOpcUaFeatureService
    {
        internal const OpcUaFeatures.Feature s_ControllerFeatures =
            OpcUaFeatures.Feature.Server | OpcUaFeatures.Feature.Client | OpcUaFeatures.Feature.ServerContainerDownload
            | OpcUaFeatures.Feature.ServerSupportsDiagViaOms | OpcUaFeatures.Feature.ServerSupportsDiagFunctions
            | OpcUaFeatures.Feature.NewSubtypes | OpcUaFeatures.Feature.ClientGenerateUdtsForStructs
            | OpcUaFeatures.Feature.EditingEnabled;

        public OpcUaFeatureService(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
        }

        public IWorkingContext WorkingContext { get; }

        /// <summary>No features without a controller.</summary>
        public OpcUaFeatures.Feature GetAllFeatures(ICoreObject controllerTarget)
        {
            return controllerTarget == null ? OpcUaFeatures.Feature.None : s_ControllerFeatures;
        }

        public bool IsFeatureSupported(ICoreObject controllerTarget, OpcUaFeatures.Feature feature)
        {
            return feature != OpcUaFeatures.Feature.None && (GetAllFeatures(controllerTarget) & feature) == feature;
        }
    }
}
