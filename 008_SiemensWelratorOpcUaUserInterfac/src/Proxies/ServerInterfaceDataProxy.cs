/*
 * Backs the server interface view's drag and clipboard actions. It builds WinForms data objects
 * and clipboard content from the OpcUaCommonGridRow items currently selected in the view, and
 * passes default drop target lookups to ClientDefaultDropTarget. The working context is captured
 * once, from the view, when the proxy is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.UserInterface.DragDrop;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ServerInterfaceDataProxy : IServerInterfaceDataProxy
    {
        private readonly IView m_View;

        private IWorkingContext WorkingContext { get; set; }

        public ServerInterfaceDataProxy(IView view)
        {
            m_View = view;
            WorkingContext = m_View.GetService(typeof(IWorkingContext)) as IWorkingContext;
        }

        void IServerInterfaceDataProxy.SetDataToClipboard(IDataObject dataObject)
        {
            // The clipboard content is built from the current row selection.
            SetDataFormattablesToClipboard();
        }

        IDataObject IServerInterfaceDataProxy.CreateDataObject()
        {
            // A null result from the selector means no drag data; otherwise the selected rows are
            // wrapped by a DragDropDataProvider inside a DataObject.
            List<OpcUaCommonGridRow> list = RowSelectorService.FindSelectedRows<OpcUaCommonGridRow>(m_View);
            if (list == null)
            {
                return null;
            }
            return new DataObject(new DragDropDataProvider(list));
        }

        IBrowsable IServerInterfaceDataProxy.GetDefaultDropTarget(string viewId)
        {
            return ClientDefaultDropTarget.GetDefaultDropTarget(m_View, viewId);
        }

        private void SetDataFormattablesToClipboard()
        {
            List<OpcUaCommonGridRow> list = RowSelectorService.FindSelectedRows<OpcUaCommonGridRow>(m_View);
            if (list == null)
            {
                return;
            }
            // Only rows that implement IClipboardFormattable are copied; other rows are dropped
            // without notice.
            List<IClipboardFormattable> data = list.OfType<IClipboardFormattable>().ToList();
            // A new ClipboardProxy over the view is created for each copy and receives the
            // formattable list.
            ClipboardProxy clipboardProxy = new ClipboardProxy(m_View);
            clipboardProxy.SetData(data);
        }

        private void SetDataObjectToClipboard(IDataObject dataObject)
        {
            if (dataObject == null)
            {
                dataObject = new DataObject();
                List<IClipboardFormattable> data = RowSelectorService.FindSelectedRows<OpcUaCommonGridRow>(m_View).OfType<IClipboardFormattable>().ToList();
                dataObject.SetData(data);
            }
            ClipboardProxy clipboardProxy = new ClipboardProxy(m_View);
            clipboardProxy.SetData(dataObject);
        }
    }
}
