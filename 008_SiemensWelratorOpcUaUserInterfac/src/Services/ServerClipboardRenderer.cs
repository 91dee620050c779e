/*
 * Provides an IClipboardRenderer whose Render leaves the given XmlWriter untouched, so a data node
 * adds no content to the object description.
 */
using Siemens.Automation.ObjectFrame;
using System.Xml;
using System.Xml.Serialization;
using Siemens.Automation.UI.Controls.Clipboards.ClipboardAccess;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.CommonServices.ClipboardFramework;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ServerClipboardRenderer : IClipboardRenderer
    {
        public void Render(XmlWriter objectDescription, IDataNode dataNode)
        {
        }
    }
}
