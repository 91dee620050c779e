/*
 * Builds the server interface editor grid and forwards description imports to the view's event
 * observer. CreateBrowsableGrid fetches the view's IBrowsableGrid service, wraps its collection in
 * a service provider, creates the grid with a fixed set of supports and then refreshes the
 * browsable grid. ImportDescription sends an import notification. On failure it keeps any
 * ErrorInformation the handler returned, so GetErrorInformation can hand it out later.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Progressing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport;
using System.Collections.Generic;
using static Siemens.Welrator.OpcUa.Base.Types.UaNodeSet;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using ClientInterfaceListTypes = Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.Base.Parser;


namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.BusinessLogic
{
   /// <summary>
   /// The grid factory of the server interface editor.
   /// </summary>
   internal class OpcUaServerEditorGridFactory : IGridFactory, IDescriptionImporter, IDisposable
   {
      /// <summary>
      /// Set by CreateBrowsableGrid; null until then.
      /// </summary>
      private IGrid m_Grid;
      private readonly IWorkingContext m_WorkingContext;
      private IBrowsableGrid m_OpcUaEditorGrid;
      private readonly IView m_View;
      /// <summary>
      /// Last error reported by a failed import; later imports do not clear it, so it can still
      /// hold an earlier failure.
      /// </summary>
      private ErrorInformation m_ErrorInformation;

      /// <summary>
      /// Initializes a new instance of the <see cref="OpcUaServerEditorGridFactory"/> class.
      /// </summary>
      /// <param name="context">The context.</param>
      /// <param name="view">The view.</param>
      public OpcUaServerEditorGridFactory(IWorkingContext context, IView view)
      {
         m_WorkingContext = context;
         m_View = view;
      }

      
      /// <summary>
      /// Creates the grid.
      /// </summary>
      /// <returns></returns>
      public IGrid CreateBrowsableGrid()
      {
         // Resolving the provider first also stores m_OpcUaEditorGrid. The provider is null when
         // the view offers no IBrowsableGrid, and that null is handed to CreateGrid as is.
         IServiceProvider provider = CreateServiceProviderWithBrowsableSupport();

         m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, provider, GetSupports());

         // The refresh runs only after the grid exists.
         CreateRows();

         return m_Grid;
      }


      /// <summary>
      /// Imports the description.
      /// </summary>
      /// <param name="fileName">Name of the file.</param>
      /// <param name="cancelable"></param>
      /// <returns></returns>
      public bool ImportDescription(string fileName, ICancelable cancelable)
      {
         // Without an IEventObserver service the notification is never sent, and the result
         // depends only on its unchanged error state.
         IEventObserver observer = m_View.GetService(typeof(IEventObserver)) as IEventObserver;
         var notification = new EventNotification(NotificationType.ImportServerInterface, ViewType.Interface, ClientInterfaceListTypes.Types.LocalDescription, fileName, cancelable);
         observer?.Notify(notification);

         // Any error yields false; ErrorInformation is stored only when ReturnValue is a
         // dictionary holding that key.
         if (notification.HasErrors)
         {
            var dict = notification.ReturnValue as Dictionary<string, object>;
            if (dict == null) return false;
            if (!dict.ContainsKey("ErrorInformation")) return false;
            var temp = dict["ErrorInformation"] as ErrorInformation;
            m_ErrorInformation = temp;

            return false;
         }


         return true;
      }

      /// <summary>
      /// Online import is not handled here and always reports failure.
      /// </summary>
      public bool ImportOnlineDescription(IEndpointDescription endpointDescription)
      {
         return false;
      }

      /// <summary>
      /// Hands out the value kept by the last failed ImportDescription, or null if none stored one.
      /// </summary>
      public void GetErrorInformation(out ErrorInformation erroInfo)
      {
         erroInfo = m_ErrorInformation;
      }

      /// <summary>
      /// Creates the rows.
      /// </summary>
      private void CreateRows()
      {
         var OpcUaEditorGrid = m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
         OpcUaEditorGrid?.Refresh();
      }
      /// <summary>
      /// Gets the supports.
      /// </summary>
      /// <returns></returns>
      private static Supports GetSupports()
      {
         // Fixed feature set for the grid: browsing, menus, selection, sorting, filtering, context
         // menu and list collections.
         return (Supports.BrowsableGrid | Supports.Menus | Supports.Selection | Supports.Sorting | Supports.Filtering | Supports.ContextMenu | Supports.ListCollections);
      }

      /// <summary>
      /// Creates the service provider might browsable support.
      /// </summary>
      /// <returns></returns>
      private IServiceProvider CreateServiceProviderWithBrowsableSupport()
      {
         m_OpcUaEditorGrid = m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
         if (m_OpcUaEditorGrid == null)
            return null;

         // The grid is also passed as an IBrowsableProvider; that cast gives null if it does not
         // implement the interface.
         var serverEditorGridSupportOptions = new ServerEditorGridSupportOptions(m_View, m_OpcUaEditorGrid.GetCollection(), m_OpcUaEditorGrid as IBrowsableProvider);
         return new GenericEditorCreatorProvider(serverEditorGridSupportOptions);
      }


      #region IDisposable Members

      /// <summary>
      /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
      /// </summary>
      public void Dispose()
      {
      }

      #endregion



      /// <summary>
      /// Tab is consumed here. Shift+Tab focuses the second child of the parent frame's control,
      /// and plain Tab focuses the third child of the grid's great-grandparent. The
      /// null-conditional operators do not check the Controls index, and a sender that is not a
      /// Grid throws on the cast.
      /// </summary>
      private void BaseControl_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Tab)
         {
            if (e.Shift)
            {
               m_View?.ViewFrame?.ParentFrame?.FrameControl?.Controls[1]?.Focus();
            }
            else
            {
               ((Grid)sender)?.Parent?.Parent?.Parent?.Controls[2]?.Focus();         // Should be 2 (WinDesigner).
            }
            e.Handled = true;
         }
      }


      /// <summary>
      /// Marking Tab as an input key lets it reach KeyDown instead of being taken by the form's
      /// focus navigation.
      /// </summary>
      private void BaseControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Tab)
         {
            e.IsInputKey = true;
         }
}


   }

   
}
