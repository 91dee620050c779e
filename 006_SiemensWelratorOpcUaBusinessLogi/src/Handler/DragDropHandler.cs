/*
 * Internal handler type built from an IOpcUaService that exposes no members beyond its
 * constructor.
 */
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    internal class DragDropHandler
    {
        public DragDropHandler(IOpcUaService opcUaService)
        {
        }
    }
}
