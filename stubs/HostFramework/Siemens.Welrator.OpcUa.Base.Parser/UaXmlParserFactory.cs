// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public static class UaXmlParserFactory
    {
        public static IUaXmlParser Create(object settings = null) => new UaXmlParser();
    }
}
