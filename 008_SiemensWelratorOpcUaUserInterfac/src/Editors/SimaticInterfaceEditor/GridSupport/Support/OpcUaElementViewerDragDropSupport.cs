/*
 * Adapts the shared grid drag-and-drop handling to the OPC UA element viewer and leaves the checks
 * and the data to the injected provider. A drag starts only when the provider accepts the
 * selection. It then puts the selection on the clipboard, sets the effect to Move and attaches the
 * provider's data object. Drag enter, drag over and drag leave do nothing, and drop only validates
 * its arguments.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
   internal class OpcUaElementViewerDragDropSupport : CommonDragDropSupport
   {
      /// <summary>
      /// s_ViewId1 names the view asked for the default drop target; s_ViewId2 is reported as this
      /// support's own view id.
      /// </summary>
      private const string s_ViewId1 = "OpcUaWelratorEditorView_1";
      private const string s_ViewId2 = "OpcUaWelratorEditorView_2";
      private readonly IOpcUaElementViewerDragDropDataProvider m_DataProvider;

      public OpcUaElementViewerDragDropSupport(IOpcUaElementViewerDragDropDataProvider dataProvider)
      {
         m_DataProvider = dataProvider;
      }

      /// <summary>
      /// The clipboard is filled before args.DataObject is replaced, so the provider still receives
      /// the data object the drag started with.
      /// </summary>
      protected override void OnBeginDrag(IGrid body, BeginDragEventArgs args)
      {
         if (!m_DataProvider.IsValidObject())
         {
            args.Effects = DragDropEffects.None;
            return;
         }
         m_DataProvider?.SetDataToClipboard(args.DataObject);
         args.Effects = DragDropEffects.Move;
         args.DataObject = m_DataProvider?.CreateDataObject();
      }


      /// <summary>
      /// Null arguments raise ArgumentNullException; otherwise no drop handling happens here.
      /// </summary>
      protected override void OnDragDrop(IGrid body, DragEventArgs args)
      {
         if (body == null)
         {
            throw new ArgumentNullException(nameof(body), "The parameter 'body' can not be NULL!");
         }
         if (args == null)
         {
            throw new ArgumentNullException(nameof(args), "The parameter 'args' can not be NULL!");
         }
      }

      protected override IBrowsable GetDefaultDropTarget()
      {
         return m_DataProvider?.GetDefaultDropTarget(s_ViewId1);
      }

      protected override void OnDragEnter(IGrid body, DragEventArgs args)
      { 
      }

      protected override void OnDragOver(IGrid body, DragEventArgs args)
      { 
      }
    
      protected override void OnDragLeave(IGrid body, EventArgs args)
      { 
      }

      protected override string GetViewId()
      {
         return s_ViewId2;
      }

   }
}
