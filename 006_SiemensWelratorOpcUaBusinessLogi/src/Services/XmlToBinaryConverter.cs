/*
 * Parses an OPC UA XML node set from one stream and writes it to another as an encoded binary
 * record, mapping the caller's converter flags to parser flags first. Through IServiceProvider it
 * exposes only itself, as the converter interface.
 */
using System;
using System.IO;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    public class XmlToBinaryConverter : DlcBase, IServiceProvider, IOpcUaXmlToBinaryConverter
    {
        #region IXmlToBinaryConverter

        public bool ParseAndConvertOpcUaDataset(Stream input, Stream output, ConverterFlags flags)
        {
            UaXmlParserOptions.ParseFlags parseFlags = default;

            // TestRoundTrip also turns on FixNodeIdWarning; any value other than these three
            // returns false before the input is read.
            switch (flags)
            {
                case ConverterFlags.FixNodeIdWarning: parseFlags = UaXmlParserOptions.ParseFlags.FixNodeIdWarning; break;
                case ConverterFlags.TestRoundTrip: parseFlags = UaXmlParserOptions.ParseFlags.TestRoundTrip | UaXmlParserOptions.ParseFlags.FixNodeIdWarning; break;
                case ConverterFlags.None: parseFlags = UaXmlParserOptions.ParseFlags.None; break;

                default:
                    return false;
            }

            var ret = false;
            // A new parser is created for each call.
            var parser = UaXmlParserFactory.Create(null);
            if (parser.ParseStream(input, string.Empty, parseFlags))
            {
                // Only ArgumentException is caught: it is recorded as an invalid-node-set error
                // and the method returns false, while other exceptions propagate.
                try
                {
                    UaNodeSetUtils.WriteEncodedDataRecord(output, parser.UaNodeSet);
                    ret = true;
                }
                catch (System.ArgumentException)
                {
                    // Should never occur:
                    parser.UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.InvalidNodeSet, "");
                }
            }
            // True only when parsing and writing both succeeded.
            return ret;
        }

        #endregion

        #region IServiceProvider

        /// <summary>
        /// Any other service type returns null.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(IOpcUaXmlToBinaryConverter) ? this : null;

        #endregion
    }
}
