// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public interface IUaXmlParser
    {
        dynamic ParseFile(params object[] args);
        dynamic ParseStream(params object[] args);
        dynamic ParseStreamsCompleted(params object[] args);
        dynamic PostParseAddOpcUaDefaultNodeSet(params object[] args);
        dynamic UaNodeSet { get; set; }
        dynamic VerifyUaGuidelines(params object[] args);
    }
}
