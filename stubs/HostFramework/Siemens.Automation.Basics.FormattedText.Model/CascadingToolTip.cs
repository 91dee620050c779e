// Part of the stand-in for the host framework.
using System.Xml;

namespace Siemens.Automation.Basics.FormattedText.Model
{
    public class CascadingToolTip
    {
        public string Xml { get; private set; }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            Xml = reader.ReadOuterXml();
        }
    }
}
