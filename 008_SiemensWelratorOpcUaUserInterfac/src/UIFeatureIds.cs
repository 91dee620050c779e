/*
 * Public string keys naming UI features for companion specification interfaces, Welrator
 * interfaces and updated server properties.
 */
namespace Siemens.Welrator.OpcUa.UserInterface
{
    public static class UIFeatureIds
    {
        public const string OpcUaCompanionSpecificationInterfaces = "OpcUa-Companion-Specification-Interfaces-UI";

        public const string OpcUaWelratorInterfaces = "OpcUa-WELRATOR-Interfaces-UI";

        public const string OpcUaUpdatedServerProperties = "OpcUa-Updated-Server-Properties";
    }
}
