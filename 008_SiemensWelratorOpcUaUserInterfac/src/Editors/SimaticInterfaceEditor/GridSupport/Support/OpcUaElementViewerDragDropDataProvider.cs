/*
 * Supplies drag-and-drop and clipboard data for the OPC UA element grid, working from the view
 * given to the constructor. Each query reads the selected OpcUaElementGridRow items from that view
 * again through RowSelectorService, so results always follow the current selection. IsValidObject
 * refuses a selection that holds an object or folder node, CreateDataObject wraps the selected
 * rows for the drag, and SetDataToClipboard passes the clipboard-formattable rows to
 * ClipboardProxy. GetTargetNode maps a screen point to the data node of the row under it.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.DragDrop;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
   internal class OpcUaElementViewerDragDropDataProvider : IOpcUaElementViewerDragDropDataProvider, IServiceProvider
   {
      private readonly IView m_View;

      public OpcUaElementViewerDragDropDataProvider(IView view)
      {
         m_View = view;

      }

      /// <summary>
      /// Only IDragDropNodeService is answered, with a new instance bound to the view on every
      /// call; any other type yields null.
      /// </summary>
      public object GetService(Type serviceType)
      {
         if (serviceType == typeof(IDragDropNodeService))
         {
            return new DragDropNodeService(m_View);
         }
         else
         {
            return null;
         }
      }

      void IOpcUaElementViewerDragDropDataProvider.SendNotification(IEventNotification notification)
      {           
      }

      /// <summary>
      /// Yields null when no browsable lies under the point or when it is not an
      /// OpcUaElementGridRow.
      /// </summary>
      IDataNode IOpcUaElementViewerDragDropDataProvider.GetTargetNode(IGrid grid, Point globalPoint)
      {
         IDataNode targetNode = (GetBrowsableAt(grid, globalPoint) as OpcUaElementGridRow)?.DataNode;
         if (targetNode != null)
         {
            Type t = targetNode.GetType();
            t.ToString();
         }

         return targetNode;
      }

      /// <summary>
      /// Finds the view registered under viewId and asks it for its IBrowsable.
      /// </summary>
      IBrowsable IOpcUaElementViewerDragDropDataProvider.GetDefaultDropTarget(string viewId)
      {
         return (m_View.GetService<IViewRegistrationService>()?.FindView(viewId)).GetService<IBrowsable>();
      }

      /// <summary>
      /// Returns false unconditionally; no state of the view is checked.
      /// </summary>
      bool IOpcUaElementViewerDragDropDataProvider.IsReadOnly()
      {
         return false;
      }

      /// <summary>
      /// A null selection gives a null data object; otherwise the list of selected rows is wrapped
      /// in a DragDropDataProvider.
      /// </summary>
      IDataObject IOpcUaElementViewerDragDropDataProvider.CreateDataObject()
      {
         List<OpcUaElementGridRow> rows = RowSelectorService.FindSelectedRows<OpcUaElementGridRow>(m_View);
         if (rows == null)
         {
            return null;
         }

         return new DataObject(new DragDropDataProvider(rows));
      }

      bool IOpcUaElementViewerDragDropDataProvider.IsValidObject()
      {
         return IsValidObjectImpl();
      }

      /// <summary>
      /// The dataObject argument is not used; the clipboard content is rebuilt from the current
      /// selection.
      /// </summary>
      void IOpcUaElementViewerDragDropDataProvider.SetDataToClipboard(IDataObject dataObject)
      {
         SetDataFormattablesToClipboard();
      }

      private static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
      {
         return RowPositionEvaluator.GetBrowsableAt(grid, globalPoint);
      }

      /// <summary>
      /// A null selection is invalid, and an empty one is valid. For example, two variable nodes
      /// pass, but adding a folder returns false at that row. Rows whose DataNode is not a
      /// UaDataWelratorEditorNode never cause a refusal.
      /// </summary>
      private bool IsValidObjectImpl()
      {
         List<OpcUaElementGridRow> rows = RowSelectorService.FindSelectedRows<OpcUaElementGridRow>(m_View);
         if (rows == null)
         {
            return false;
         }

         foreach (OpcUaElementGridRow row in rows)
         {
            if (row.DataNode is UaDataWelratorEditorNode node)
            {
               if (node.IsObject || node.IsFolder)
               {
                  return false;
               }
            }
         }
         return true;
      }

      private void SetDataFormattablesToClipboard()
      {
         List<OpcUaElementGridRow> rows = RowSelectorService.FindSelectedRows<OpcUaElementGridRow>(m_View);
         if (rows == null)
         {
            return;
         }
         // OfType drops rows that do not implement IClipboardFormattable.
         List<IClipboardFormattable> clipboardFormattables = rows.OfType<IClipboardFormattable>().ToList();
         ClipboardProxy proxy = new ClipboardProxy(m_View);
         proxy.SetData(clipboardFormattables);
      }

      private void SetDataObjectToClipboard(IDataObject dataObject)
      {
         IDataObject dataObjectToSet;
         // A given data object is passed on unchanged; otherwise a new one carries the formattable
         // rows of the current selection.
         if (dataObject != null)
         {
            dataObjectToSet = dataObject;
         }
         else
         {
            dataObjectToSet = new DataObject();
            List<IClipboardFormattable> clipboardFormattables = RowSelectorService.FindSelectedRows<OpcUaElementGridRow>(m_View).OfType<IClipboardFormattable>().ToList();
            dataObjectToSet.SetData(clipboardFormattables);
         }
         ClipboardProxy proxy = new ClipboardProxy(m_View);
         proxy.SetData(dataObjectToSet);

      }

      /// <summary>
      /// Both properties resolve their service from the view again on each read.
      /// </summary>
      IBrowsableGrid BrowsableGrid
      {
         get { return ((IServiceProvider)m_View)?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid; }
      }

      IEventObserver EventObserver
      {
         get { return ((IServiceProvider)m_View)?.GetService(typeof(IEventObserver)) as IEventObserver; }
      }   
   }
}
