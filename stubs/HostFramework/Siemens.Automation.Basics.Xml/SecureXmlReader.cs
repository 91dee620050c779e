// Part of the stand-in for the host framework.
using System.Xml;

namespace Siemens.Automation.Basics.Xml
{
    /// <summary>Reads XML without resolving DTDs or external entities.</summary>
    public static class SecureXmlReader
    {
        public static XmlReader Create(System.IO.Stream stream)
        {
            return XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
        }

        public static XmlReader Create(string path)
        {
            return XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
        }
    }
}
