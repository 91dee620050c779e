// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    [Flags]
    public enum UaDatarecordOptions
    {
        None = 0,
        DataAddressIdentifierEmbedded = 1,
        FDrecord = 2,
        GenerateDataStructure = 4,
        GenerateDataStructureDataTypes = 8,
        GenerateDataStructureDataTypesForRestResource = 16,
        GenerateDataStructureForRestResource = 32,
        GenerateDatamapping = 64,
    }
}
