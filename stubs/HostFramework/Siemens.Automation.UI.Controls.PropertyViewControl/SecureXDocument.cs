// Part of the stand-in for the host framework.
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>Reads XML documents without resolving external entities.</summary>
    public static class SecureXDocument
    {
        public static XDocument Load(Stream stream)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return XDocument.Load(reader);
            }
        }
    }
}
