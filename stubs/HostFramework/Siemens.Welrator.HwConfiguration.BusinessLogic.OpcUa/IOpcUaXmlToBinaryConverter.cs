// Part of the stand-in for the host framework.
using System.IO;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa
{
    /// <summary>The hardware configuration's access to the conversion of a nodeset XML into the controller's binary record.</summary>
    public interface IOpcUaXmlToBinaryConverter
    {
        bool ParseAndConvertOpcUaDataset(Stream input, Stream output, ConverterFlags flags);
    }
}
