// Part of the stand-in for the host framework.
using System.IO;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    /// <summary>Reads OPC UA nodeset XML files into a nodeset.</summary>
    public interface IUaXmlParser
    {
        UaNodeSet UaNodeSet { get; }
        bool ParseFile(string fileName, string filterId, UaXmlParserOptions.ParseFlags flags, long maxSize, ICancelable cancelable);
        bool ParseStream(Stream stream, string filterId, UaXmlParserOptions.ParseFlags flags);
        void ParseStreamsCompleted();
        void PostParseAddOpcUaDefaultNodeSet();
        bool VerifyUaGuidelines();
    }
}
