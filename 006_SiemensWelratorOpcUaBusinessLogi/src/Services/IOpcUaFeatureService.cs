using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// A service which checks which OpcUa features a controller supports
    /// </summary>
    public interface IOpcUaFeatureService
    {
        /// <summary>
        /// Returns every feature the controller supports, combined into one Feature value.
        /// </summary>
        OpcUaFeatures.Feature GetAllFeatures(ICoreObject controllerTarget);

        /// <summary>
        /// Checks one feature for the given controller.
        /// </summary>
        bool IsFeatureSupported(ICoreObject controllerTarget, OpcUaFeatures.Feature feature);
    }
}
