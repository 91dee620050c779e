/*
 * Exposes one public compile-time string constant, StructGeneration, for other code to reference.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public static class BLFeatureIds
    {
        public const string StructGeneration = "OpcUa-New-Struct-UDT-Generation-BL";
    }
}
