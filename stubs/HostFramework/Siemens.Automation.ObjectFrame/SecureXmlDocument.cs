// Part of the stand-in for the host framework.
using System.Xml;

namespace Siemens.Automation.ObjectFrame
{
    public class SecureXmlDocument : XmlDocument
    {
        /// <summary>Loads from a reader, a stream, a text reader or a file name, as the base document does.</summary>
        public virtual void Load(object p0)
        {
            if (p0 is XmlReader reader)
            {
                base.Load(reader);
            }
            else if (p0 is System.IO.Stream stream)
            {
                base.Load(stream);
            }
            else if (p0 is System.IO.TextReader textReader)
            {
                base.Load(textReader);
            }
            else
            {
                base.Load(System.Convert.ToString(p0));
            }
        }

        public SecureXmlDocument()
        {
            XmlResolver = null;
        }
    }
}
