// Part of the stand-in for the host framework.
using System.Xml.Linq;
using System.Xml;
using System.IO;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class SecureXDocument
    {
        public static dynamic Load(object p0) { return null; }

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
