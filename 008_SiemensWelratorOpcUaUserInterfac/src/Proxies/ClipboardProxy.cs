/*
 * Wraps clipboard and drag-and-drop access for one view. Each copy or drop query opens a new
 * CommonClipboard bound to the view given at construction and disposes it when the call returns,
 * so no clipboard object outlives a single call.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ClipboardProxy
    {
        private readonly IView m_View;

        public ClipboardProxy(IView view)
        {
            m_View = view;
        }

        public void SetData(IDataObject data)
        {
            using (var clipboard = new CommonClipboard(m_View))
            {
                clipboard.CommonCopy(data, false);
            }
        }
        
        public void SetData(object data)
        {

        }
        
        public void SetData(List<IClipboardFormattable> formattables)
        {
            using (var clipboard = new CommonClipboard(m_View))
            {
                clipboard.CommonCopy(formattables, false);
            }
        }

        /// <summary>
        /// Returns the formattables that the clipboard extracts from the drag event; the clipboard
        /// itself is disposed as this method returns.
        /// </summary>
        public IEnumerable<IClipboardFormattable> GetData(DragEventArgs args)
        {
            using (var clipboard = new CommonClipboard(m_View))
            {
                return clipboard.ObjectsToDrop(args);
            }
        }
    }
}
