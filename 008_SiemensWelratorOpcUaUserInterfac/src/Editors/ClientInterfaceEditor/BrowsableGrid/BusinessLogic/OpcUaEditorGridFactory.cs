/*
 * Builds and wires the editable OPC UA server-interface grid for a view, and forwards description
 * imports to the view's event observer. CreateBrowsableGrid first checks that the OPC UA service
 * DLC provides IOpcUaService and takes the view's IBrowsableGrid. It wraps that grid's collection
 * in server-interface support options, creates the grid with a fixed feature set, refreshes the
 * view's grid and hooks key handlers. ImportDescription keeps any error details from a failed file
 * import for GetErrorInformation to return later. Dispose disposes the view's browsable grid
 * service, not the created control.
 */
#region Additional namespace using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Parser;
using static Siemens.Welrator.OpcUa.Base.Types.UaNodeSet;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ServerInterfaceViewSupport;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;

#endregion Additional namespace using directives

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic
{
    #region Implemented Interfaces 

    /// <summary>
    /// This class implements the GridFactory for the opcua editor grid. It sets the browsable editor up.
    /// </summary>
    internal class OpcUaEditorGridFactory : IGridFactory, IDescriptionImporter, IDisposable
    {
        /// <summary>
        /// Grid control returned by CreateBrowsableGrid; stays null until that method has run.
        /// </summary>
        private Automation.UI.Controls.Grid.IGrid m_Grid;
        private readonly IWorkingContext m_WorkingContext;
        /// <summary>
        /// View's browsable grid, taken while the service provider is built; its collection and
        /// provider interface feed the support options.
        /// </summary>
        private IBrowsableGrid m_OpcUaEditorGrid;
        private readonly IView m_View;
        /// <summary>
        /// Error details from the last failed file import that returned an "ErrorInformation"
        /// entry; null until then, and ResetErrorInformation clears it.
        /// </summary>
        private ErrorInformation m_ErrorInformation;

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="view"></param>
        public OpcUaEditorGridFactory(IWorkingContext context, IView view)
        {
            m_WorkingContext = context;
            m_View = view;
        }
        #endregion Constructors and Destructors

        /// <summary>
        /// Resets the error information.
        /// </summary>
        private void ResetErrorInformation()
        {
            m_ErrorInformation = null;
        }

        /// <summary>
        /// Imports a file into the editor.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="cancelable">Allows the import to be cancelled.</param>
        /// <returns>True if no error occurred, otherwise false.</returns>
        public bool ImportDescription(String fileName, ICancelable cancelable)
        {
            // The import itself is done by whoever handles the ImportServerInterface notification;
            // this method only sends it and reads the outcome back from the same notification
            // object.
            var eventObserver = m_View.GetService(typeof (IEventObserver)) as IEventObserver;
            var importNotification = new EventNotification(NotificationType.ImportServerInterface, ViewType.Interface,
                                                            Types.Client, fileName, cancelable);
            // If the view offers no event observer, nothing is sent and the result depends only on
            // the notification's own HasErrors value.
            eventObserver?.Notify(importNotification);
            if (!importNotification.HasErrors) return true;
            // Error details arrive only as a dictionary return value with an "ErrorInformation"
            // key; any other shape still returns false but leaves the stored details as they were.
            if (!(importNotification.ReturnValue is Dictionary<string, object> returnValues)) return false;
            if (!returnValues.ContainsKey("ErrorInformation")) return false;
            m_ErrorInformation = returnValues["ErrorInformation"] as ErrorInformation;
            return false;
        }

        /// <summary>
        /// Imports an online described server interface into the web client editor
        /// </summary>
        /// <param name="endpointDescription"></param>
        /// <returns>returns false on failure</returns>
        public bool ImportOnlineDescription(Online.Interfaces.IEndpointDescription endpointDescription)
        {
            // Same notification path as a file import but for a live endpoint, with no cancel
            // token; no error details are stored, so GetErrorInformation does not reflect online
            // import failures.
            var eventObserver = m_View.GetService(typeof(IEventObserver)) as IEventObserver;
            var importNotification = new EventNotification(NotificationType.ImportOnlineServerInterface, ViewType.Interface,
                                                            Types.Client, endpointDescription, null);
            eventObserver?.Notify(importNotification);
            return !importNotification.HasErrors;
        }



        /// <summary>
        /// Provides the error information gathered imported from the last description file.
        /// </summary>
        /// <param name="errorInformation">Gets the complete information about occurred errors.</param>
        public void GetErrorInformation(out ErrorInformation errorInformation)
        {
            // Hands out whatever the last failing file import stored, or null if none has stored
            // anything or ResetErrorInformation has run since.
            errorInformation = m_ErrorInformation;
        }

        /// <summary>
        /// Fill the grid
        /// </summary>
        private void CreateRows()
        {
            (m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Refresh();
        }

        /// <summary>
        /// Get the supports
        /// </summary>
        /// <returns></returns>
        private static Supports GetSupports()
        {
            // Flags are OR-ed into one value that is passed unchanged to
            // BrowsableGridCreator.CreateGrid, so the grid gets exactly these editing features.
            return Supports.FocusedCell | Supports.CellModify |
                   Supports.CopyCell | Supports.CutCell | Supports.PasteCell |
                   Supports.CopyRow | Supports.CutRow | Supports.RemoveRow |
                   Supports.Undo | Supports.Redo | Supports.Save | Supports.FindAll;
        }
        
        /// <summary>
        /// Order matters: the provider must exist before the grid is created, CreateRows then
        /// refreshes the view's browsable grid, and the key handlers attach to the new grid's body
        /// control.
        /// </summary>
        public Automation.UI.Controls.Grid.IGrid CreateBrowsableGrid()
        {
            // Null when the OPC UA service or the view's browsable grid is missing; that null is
            // passed on to CreateGrid as it is.
            var serviceProvider = CreateServiceProviderWithBrowsableSupport();
            m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, serviceProvider, GetSupports());
            CreateRows();
            // The PreviewKeyDown handler marks Tab as an input key, so the KeyDown handler below
            // receives it instead of WinForms using it for focus navigation.
            m_Grid.Body.BaseControl.PreviewKeyDown += BaseControl_PreviewKeyDown;
            m_Grid.Body.BaseControl.KeyDown += BaseControl_KeyDown;
            return m_Grid;
        }
           
        private IServiceProvider CreateServiceProviderWithBrowsableSupport()
        {
            // The loaded DLC is used only to check that it provides IOpcUaService; without that
            // service no provider is built.
            var opcUaService =
                m_WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            if (!(opcUaService?.GetService(typeof (IOpcUaService)) is IOpcUaService)) return null;
            // The same grid object supplies the rows through GetCollection and acts as the
            // browsable provider; the as-cast gives null if it does not implement
            // IBrowsableProvider.
            m_OpcUaEditorGrid = m_View.GetService(typeof (IBrowsableGrid)) as IBrowsableGrid;
            if (m_OpcUaEditorGrid == null) return null;
            return new GenericEditorCreatorProvider(new ServerInterfaceGridSupportOptions(m_View,
                                                                                          m_OpcUaEditorGrid.GetCollection(),
                                                                                          m_OpcUaEditorGrid as IBrowsableProvider));
        }
        
        /// <summary>
        /// Tab moves focus out of the grid: Shift+Tab to the child at index 1 of the parent frame's
        /// control, plain Tab to the child at index 2 of the grid's great-grandparent control.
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
                    ((Automation.UI.Controls.Grid.Grid)sender)?.Parent?.Parent?.Parent?.Controls[2]
                        ?.Focus();
                }
                // Marking Tab handled stops the grid from processing it again after focus has
                // moved.
                e.Handled = true;
            }
            // While the view is online, keypad minus, plus and multiply are consumed and their key
            // press suppressed, so the grid never acts on them; offline they pass through.
            if (e.KeyCode == Keys.Subtract)
            {
                if (IsOnline())
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            if (e.KeyCode == Keys.Add)
            {
                if (IsOnline())
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            if (e.KeyCode == Keys.Multiply)
            {
                if (IsOnline())
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
        
        private void BaseControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Without this, WinForms treats Tab as a navigation key and the KeyDown handler never
            // sees it.
            if (e.KeyCode == Keys.Tab) e.IsInputKey = true;
        }

        /// <summary>
        /// Asks the view for online support on every call; a missing view or service counts as
        /// offline.
        /// </summary>
        private bool IsOnline()
        {
            var viewContext = m_View?.GetService(typeof(IOpcUaOnlineSupport)) as IOpcUaOnlineSupport;
            return viewContext?.IsOnline ?? false;
        }

        /// <summary>
        /// Disposes the view's browsable grid service, the same object CreateRows refreshes and the
        /// provider wraps; the m_Grid control is not disposed here.
        /// </summary>
        public void Dispose()
        {
            (m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Dispose();
        }
        #endregion Implemented Interfaces
    }
}
