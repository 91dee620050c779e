/*
 * Hosts a one-row editable grid inside a dialog frame so the user can enter a new node name, and
 * hands that name to the domain logic when OK is pressed. The constructor builds the grid from the
 * data node and wires a command target aggregator and a selection provider. It then looks up the
 * dialog frame and subscribes to the frame's button event, and also to the node-name property
 * adapter when that adapter is observable. Each bool the adapter pushes enables or disables the OK
 * button. The service provider hands out the typed name, grid, editor, command target and
 * selection provider, and falls back to the view for anything else. A second control builds the
 * same kind of grid, runs an operation on it and exposes the entered name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.StatesHandling;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.CommandTarget;
using Siemens.Welrator.Lang.Model.BasicTypes;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog
{
    #region InputDialogView
    /// <summary>
    /// Presenter to show text input.
    /// </summary>
    internal class InputDialogView : Siemens.Automation.UI.Controls.UserControl, IServiceProvider, INodeNameCellEditor, IObserver<bool>
   {
        /// <summary>
        /// Widest the dialog frame may be stretched; CheckBounds uses it as the maximum width.
        /// </summary>
        private const Int32 c_MaxWith = 10000;
        /// <summary>
        /// Frame height without a horizontal scrollbar; CheckBounds adds the scrollbar thickness to
        /// it for the height and for the minimum and maximum heights.
        /// </summary>
        private const Int32 c_MaxHeight = 140;
        /// <summary>
        /// Button type strings compared with DialogFrameButton.ButtonType, both to tell OK from
        /// Cancel and to find the OK button to enable.
        /// </summary>
        private const string s_Ok = "OK";
        private const string s_Cancel = "CANCEL";

        #region Members
        /// <summary>
        /// Adapter for the row's NodeName property; its value is the entered name, and if it is
        /// IObservable&lt;bool&gt; its notifications drive the OK button.
        /// </summary>
        private IPropertyAdapter m_NodeNamePropertyAdapter;
        private readonly IDataNode m_DataNode;
        private readonly IWorkingContext m_WorkingContext;
        private IGrid m_Grid;
        private readonly IView m_View;
        private readonly IView m_OuterView;
        private readonly IDialogFrame m_DialogFrame;
        /// <summary>
        /// The single row inserted at index 0 of the grid model; EnableEditCell opens its NodeName
        /// cell and does nothing while it is null.
        /// </summary>
        private IBrowsable m_Row;


        /// <summary>
        /// Collects the dialog's own command target and the grid's command mediator; it is returned
        /// for ICommandTarget requests.
        /// </summary>
        private readonly CommandTargetAggregator m_CommandTarget;
        private readonly IInputDomainLogic m_DialogDomainLogic;
        private ISelectionProvider m_SelectionProvider;
        /// <summary>
        /// Subscription to the node-name adapter; it stays null when no dialog frame is found or
        /// the adapter is not observable, and it is disposed in Dispose.
        /// </summary>
        private readonly IDisposable m_Disposable;
        /// <summary>
        /// Guards INodeNameCellEditor.Enable so that path opens the cell editor only once;
        /// EnableCell does not check it.
        /// </summary>
        private Boolean m_IsCellEnabled;
        private IGridScrolling m_ScrollManager;
        /// <summary>
        /// Control size taken in InitDialog before the grid control is added; CheckBounds uses the
        /// width as the frame's minimum width.
        /// </summary>
        private Int32 m_InitialClientHeight;
        private Int32 m_InitialClientWidth;
        #endregion

        #region Init

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDialogView" /> class.
        /// </summary>
        /// <param name="dataNode">The data node.</param>
        /// <param name="view">The view.</param>
        /// <param name="outerView">Outer view. The view this view was opened from</param>
        /// <param name="workingContext">The working context.</param>
        /// <param name="domainLogic">The domain logic.</param>
        /// <param name="sessionState">.</param>
        public InputDialogView(
            IDataNode dataNode,
            IView view,
            IView outerView,
            IWorkingContext workingContext,
            IInputDomainLogic domainLogic,
            Object sessionState)
        {
            m_IsCellEnabled = false;

            m_DataNode = dataNode;
            m_WorkingContext = workingContext;
            m_View = view;
            m_OuterView = outerView;
            m_DialogDomainLogic = domainLogic;

            // Created before InitDialog runs, because InitDialog adds the command targets to it.
            m_CommandTarget = new CommandTargetAggregator();
            InitDialog();
            ResumeLayout();
            // The frame is fetched as a service of the view's frame; the as-cast yields null when
            // no IDialogFrame is offered.
            m_DialogFrame = (m_View.ViewFrame).GetService(typeof(IDialogFrame)) as IDialogFrame;

            // Without a dialog frame there are no buttons to handle, so neither the button handler
            // nor the adapter subscription is set up.
            if (m_DialogFrame == null)
            {
                return;
            }

            m_DialogFrame.ButtonPressed += DialogFrameOnButtonPressed;

            // Passes this as the observer, so each bool the adapter publishes reaches OnNext and
            // switches the OK button.
            m_Disposable = m_NodeNamePropertyAdapter is IObservable<Boolean> observable
                ? observable.Subscribe(this)
                : null;
        }

        #endregion Init

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true, to release both managed and unmanaged resources; false, to release only unmanaged resources.</param>
        protected override void Dispose(Boolean disposing)
        {
            // Unhooking runs only when disposing, but the finally block always disposes the
            // subscription and calls the base, also on the finalizer path or if unhooking throws.
            try
            {
                if (!disposing)
                {
                    return;
                }

                if (m_DialogFrame != null)
                {
                    // Detached so the frame no longer calls into the disposed control.
                    m_DialogFrame.ButtonPressed -= DialogFrameOnButtonPressed;
                }

                if (m_ScrollManager != null)
                {
                    m_ScrollManager.HorizontalScrollbarActiveChanged -= ScrollManager_HorizontalScrollbarActiveChanged;
                }
            }
            finally
            {
                m_Disposable?.Dispose();
                base.Dispose(disposing);
            }
        }
        #endregion

        #region INodeNameCellEditor Members

        /// <summary>
        /// Opens the edit cell on the first call only, and later calls return at once; the flag is
        /// set after EnableEditCell returns, so a throw leaves it false.
        /// </summary>
        void INodeNameCellEditor.Enable()
        {
            if (m_IsCellEnabled)
            {
                return;
            }
            EnableEditCell();
            m_IsCellEnabled = true;
        }

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public IGrid Grid => m_Grid;

        /// <summary>
        /// Enables the cell for editing
        /// </summary>
        public void EnableCell()
        {
            // Unlike the interface method, this opens the edit cell on every call, whatever
            // m_IsCellEnabled holds.
            EnableEditCell();
        }

        /// <summary>
        /// Sets ButtonEnabled on every frame button whose type is OK; returns without effect when
        /// there is no frame or no button list.
        /// </summary>
        private void EnableOkButton(Boolean enable)
        {
            var buttons = m_DialogFrame?.DialogButtons;

            if (buttons == null)
            {
                return;
            }

            foreach (var buttonItem in buttons)
            {
                if (buttonItem.ButtonType == s_Ok)
                {
                    buttonItem.ButtonEnabled = enable;
                }
            }
        }

        /// <summary>
        /// Opens the NodeName column of the single row in standard edit mode, reaching the edit
        /// interface through the grid structure's body.
        /// </summary>
        private void EnableEditCell()
        {
            if (m_Row == null)
            {
                return;
            }

            ((IGridEdit)((IGridStructure)m_Grid).Body).EditCell(nameof(ServersideServerInterfaceSymbolFoundItem.NodeName), m_Row, EditModes.Standard);
        }

        #endregion

        #region Additional Init

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("ReSharper", "MergeConditionalExpression")]
        private void InitDialog()
        {
            // If no grid is created, no command targets are added, the selection provider stays
            // null and the control stays empty.
            var grid = CreateBrowsabGrid();

            if (grid == null)
            {
                return;
            }

            // Size is read before the grid control is added to Controls.
            m_InitialClientHeight = base.Height;
            m_InitialClientWidth = base.Width;

            // The dialog's own command target is added to the aggregator first, then the mediator
            // bound to the grid's base control.
            var inputDialogCommandTarget = new InputDialogCommandTarget(m_View, this);
            m_CommandTarget.Add(inputDialogCommandTarget);

            var commandManager = new ControlCommandMediator(grid.BaseControl, m_WorkingContext, m_CommandTarget);
            m_CommandTarget.Add(commandManager);

            // Casts to the concrete Grid class, so the factory's result must be of that class.
            m_SelectionProvider = new GridSelectionProvider((Grid) grid);

            Controls.Add(grid.BaseControl);
        }

        /// <summary>
        /// Builds the grid model with one row for the data node and keeps that row's NodeName
        /// adapter. It then lets the factory create the browsable grid and hooks the grid's
        /// horizontal scrollbar changes so the frame height follows them.
        /// </summary>
        private IGrid CreateBrowsabGrid()
        {
            var grid = new InputDialogGrid();
            m_Row = grid.CreateBrowsableRow(m_DataNode, grid);
            // The row is inserted at index 0 before the grid model is handed to the factory.
            grid.Insert(0, m_Row);
            var propertyContainer = m_Row.PropertyContainer();
            m_NodeNamePropertyAdapter = propertyContainer[nameof(ServersideServerInterfaceSymbolFoundItem.NodeName)];
            var opcUaInputGridFactory = new OpcUaInputGridFactory(m_OuterView, m_WorkingContext, grid);
            m_Grid = opcUaInputGridFactory.CreateBrowsableGrid();
            // The null-conditional steps leave m_ScrollManager null if the grid or its body is
            // missing, and the handler is then not attached.
            m_ScrollManager = ((IGridStructure) m_Grid)?.Body?.ScrollManager;

            if (m_ScrollManager != null)
            {
                m_ScrollManager.HorizontalScrollbarActiveChanged += ScrollManager_HorizontalScrollbarActiveChanged;
            }

            return m_Grid;
        }

        /// <summary>
        /// Pins the frame height and lets only the width vary: height, minimum height and maximum
        /// height all become c_MaxHeight plus the scrollbar thickness while the horizontal
        /// scrollbar is shown. For example, with a 17-pixel scrollbar the height is 157, the
        /// minimum size is (initial width, 157) and the maximum is (10000, 157).
        /// </summary>
        private void CheckBounds()
        {
            // The frame control is reached through IFrame; without a frame nothing is resized.
            var control = ((IFrame) m_DialogFrame)?.FrameControl;

            if (control == null)
            {
                return;
            }

            var scrollBarThickness = 0;

            if (m_ScrollManager.HorizontalScrollbarActive)
            {
                scrollBarThickness += m_ScrollManager.ScrollBarThickness;
            }

            control.Height = c_MaxHeight + scrollBarThickness;
            control.MinimumSize = new Size(m_InitialClientWidth, c_MaxHeight + scrollBarThickness);
            control.MaximumSize = new Size(c_MaxWith, c_MaxHeight + scrollBarThickness);
        }

        /// <summary>
        /// Runs when the horizontal scrollbar appears or disappears, so the frame grows or shrinks
        /// by the scrollbar's thickness.
        /// </summary>
        private void ScrollManager_HorizontalScrollbarActiveChanged(object sender, EventArgs e)
        {
            CheckBounds();
        }

        #endregion Additional Init

        #region DialogFrame

        /// <summary>
        /// OK sets the OK result and passes the current node name to the domain logic, Cancel only
        /// sets the Cancel result, and any other button type leaves the event args untouched.
        /// </summary>
        private void DialogFrameOnButtonPressed(object sender, DialogFrameButtonEventArgs dialogFrameButtonEventArgs)
        {
            switch (dialogFrameButtonEventArgs.DialogFrameButton.ButtonType)
            {
                case s_Ok:
                {
                    dialogFrameButtonEventArgs.DialogResult = DialogResult.OK;
                    // The name is read from the adapter at the moment of the press; with no domain
                    // logic the result is still OK but nothing is applied.
                    m_DialogDomainLogic?.ChangeAttribute(NewNodeName);
                    break;
                }
                case s_Cancel:
                {
                    dialogFrameButtonEventArgs.DialogResult = DialogResult.Cancel;
                    break;
                }
            }
        }

        #endregion

        #region Implementation of IServiceProvider

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>
        /// A service object of type <paramref name="serviceType"/>.
        /// -or-
        /// null if there is no service object of type <paramref name="serviceType"/>.
        /// </returns>
        Object IServiceProvider.GetService(Type serviceType)
        {
            // A request for String returns the entered node name, which may be null.
            if (serviceType == typeof(String))
            {
                return NewNodeName;
            }

            // The state handler comes from the grid rather than from the view.
            if (serviceType == typeof(IBrowsableGridStateHandler))
            {
                return ServiceProviderHelper.AccessService(m_Grid, serviceType);
            }

            if (serviceType == typeof(IGrid))
            {
                return m_Grid;
            }

            if (serviceType == typeof(INodeNameCellEditor))
            {
                return this;
            }

            if (serviceType == typeof(ICommandTarget))
            {
                return m_CommandTarget;
            }

            if (serviceType == typeof(ISelectionProvider))
            {
                return m_SelectionProvider;
            }

            // Any other service type is looked up on the hosting view.
            return ServiceProviderHelper.AccessService(m_View, serviceType);
        }
        #endregion

        #region IObserver<bool>

        /// <summary>
        /// Each value from the node-name adapter decides whether OK can be pressed.
        /// </summary>
        public void OnNext(Boolean value)
        {
            EnableOkButton(value);
        }

        /// <summary>
        /// Errors and completion from the adapter are ignored, so OK keeps its last state.
        /// </summary>
        public void OnError(Exception error)
        {

        }

        public void OnCompleted()
        {

        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets the new node name provided by the edit mask.
        /// </summary>
        /// <value>The new node name.</value>
        private string NewNodeName => m_NodeNamePropertyAdapter?.PropertyValue as String;
        #endregion
    }
    #endregion

    /// <summary>
    /// Fills its parent with a grid for the data node's single row and exposes the entered name;
    /// unlike InputDialogView it has no dialog buttons, commands or frame sizing.
    /// </summary>
    internal sealed class GridControl : System.Windows.Forms.UserControl
    {
        private readonly IWorkingContext m_WorkingContext;
        private readonly IDataNode m_DataNode;
        private IGrid m_Grid;
        private IView m_View;
        private IPropertyAdapter m_NodeNamePropertyAdapter;


        public GridControl(IView view, IWorkingContext workingContext, IDataNode dataNode)
        {
            m_View = view;
            m_DataNode = dataNode;
            m_WorkingContext = workingContext;

            Dock = DockStyle.Fill;

            CreateGridControl();
        }

        /// <summary>
        /// Reads the NodeName adapter that CreateBrowsableGrid stores during construction.
        /// </summary>
        public string NewNodename => m_NodeNamePropertyAdapter.PropertyValue as String;

        private void CreateGridControl()
        {
            m_Grid = CreateBrowsableGrid();

            var gridControl = CreateAndInitializeGrid(m_Grid);

            Controls.Add(gridControl);
        }

        /// <summary>
        /// Runs the grid's operation before returning its base control for adding to Controls.
        /// </summary>
        private static Control CreateAndInitializeGrid(IGrid grid)
        {
            ((IGridOperation) grid).DoOperation();

            return grid.BaseControl;
        }

        /// <summary>
        /// Same model-building steps as in InputDialogView, but the factory gets this control's
        /// view and the grid's scrollbar is not observed.
        /// </summary>
        private IGrid CreateBrowsableGrid()
        {
            var grid = new InputDialogGrid();
            var browsable = grid.CreateBrowsableRow(m_DataNode, grid);

            grid.Insert(0, browsable);
            var propertyContainer = browsable.PropertyContainer();
            m_NodeNamePropertyAdapter = propertyContainer[nameof(ServersideServerInterfaceSymbolFoundItem.NodeName)];


            var opcUaInputGridFactory = new Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.BusinessLogic.OpcUaInputGridFactory(m_View, m_WorkingContext, grid);

            return opcUaInputGridFactory.CreateBrowsableGrid();
        }
    }
}
