using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    public class DataBlockDataTypeValidator
    {
    }
}
