/*
 * Writes a data node's description to an XmlWriter for the clipboard.
 */
using System.Xml;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
  internal interface IClipboardRenderer
  {

    void Render(XmlWriter objectDescription, IDataNode dataNode);
  }
}
