// Part of the stand-in for the host framework.
using System.Xml;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>An XML document that resolves no external entities.</summary>
    public class SecureXmlDocument : XmlDocument
    {
        public SecureXmlDocument()
        {
            XmlResolver = null;
        }
    }
}
