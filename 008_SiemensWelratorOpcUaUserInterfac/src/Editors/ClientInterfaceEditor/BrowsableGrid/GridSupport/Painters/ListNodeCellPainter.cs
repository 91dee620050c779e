using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
    /// <summary>
    /// Cell painter for list nodes showing an icon, the node text and state colors
    /// </summary>
    internal class ListNodeCellPainter : IndentationIconStringCellPainter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNodeCellPainter"/> class.
        /// </summary>
        /// <param name="isOnline">Flag that indicates whether the current content of the cell is displayed online or offline</param>
        /// <param name="rowIdent">The row identificator of the cell</param>
        /// <param name="columnIdent">The column identificator of the cell</param>
        public ListNodeCellPainter(bool isOnline, IBrowsable rowIdent, string columnIdent, IIndentationIconProvider indentationIconProvider, FeedbackMessageCodes consistencyCheckStatus = FeedbackMessageCodes.None)
            : base(indentationIconProvider)
        {
            // The left area stays hidden unless a branch below turns it on; proxy rows only show
            // it for the edit drop area and empty rows never do.
            ShowLeftArea = false;

            if (RowIdentifier.IsRowProxy(rowIdent))
            {
                // Only a proxy whose NodeId adapter is an empty-row adapter in edit selection gets
                // the drop-area icon; any other proxy row just gets the insert text colour.
                if (((OpcUaGridRowProxy)rowIdent)?.GetPropertyAdapter("NodeId") is EmptyRowPropertyAdapterProxy rowProxy
                    && rowProxy.GetEmptyRowTextSelection == EmtyRowPropertyTextSelection.Edit)
                {
                    LeftSideImage = new ImageResource(MainEditor.ICO_PE_CompareDropArea);
                    ShowLeftArea = true;
                }

                // Proxy rows return here, so they never get a node icon, background colour or
                // consistency warning.
                ForeColor = CellColors.InsertNewTextColor;
                return;
            }

            //Dummy painting for NodeName column of empty node
            if (RowIdentifier.IsRowEmpty(rowIdent))
            {
                // Empty rows keep the defaults: no text, no icon and no left area.
                return;
            }

            // A multi-language value is tried first; any other value falls through to the string
            // branch, where a non-string value gives null text.
            var textProperty = rowIdent.PropertyAdapter(columnIdent).PropertyValue as MultiLanguageString;
            if (textProperty != null)
            {
                HandleShowMultiLangString(isOnline, textProperty, rowIdent, columnIdent, consistencyCheckStatus);
                return;
            }
            // PropertyAdapter is called a second time here, so both calls must return the same
            // adapter for the two branches to agree.
            string text = rowIdent.PropertyAdapter(columnIdent).PropertyValue as string;
            HandleShowString(isOnline, text, rowIdent, columnIdent, consistencyCheckStatus);
        }

        /// <summary>
        /// Handles color and text for the CombinedListNodeTemplate
        /// </summary>
        /// <param name="isOnline">Flag that indicates whether the cell is displayed online.</param>
        /// <param name="rowIdent">The browsable</param>
        /// <param name="text">The text content</param>
        private void HandleShowString(bool isOnline, string text, IBrowsable rowIdent, string columnIdent, FeedbackMessageCodes consistencyCheckStatus = FeedbackMessageCodes.None)
        {
            ShowUnitText = true;
            UnitText = text;
            LeftSideImage = GetImage(rowIdent);
            // Warnings are set before the colour so that the adapter flags are up to date for this
            // paint of the row.
            SetClientInterfaceConsistencyCheckWarnings(rowIdent, columnIdent, consistencyCheckStatus);
            if (isOnline)
            {
                // An invalid row shows the error colour in both online and offline mode; validity
                // outranks the online colour.
                BackColor = RowIdentifier.IsValid(rowIdent)
                    ? CellColors.OnlineColor
                    : CellColors.ErrorColor;
            }
            else
            {
                BackColor = RowIdentifier.IsValid(rowIdent)
                    ? CellColors.NormalColor
                    : CellColors.ErrorColor;
            }

            ShowLeftArea = true;
        }


        
        /// <summary>
        /// Handles color and text for the CombinedListNodeTemplate
        /// </summary>
        /// <param name="isOnline">Flag that indicates whether the cell is displayed online.</param>
        /// <param name="rowIdent">The browsable</param>
        /// <param name="multiLangString">The text content</param>
        private void HandleShowMultiLangString(bool isOnline, MultiLanguageString multiLangString, IBrowsable rowIdent, string columnIdent, FeedbackMessageCodes consistencyCheckStatus = FeedbackMessageCodes.None)
        {
            ShowUnitText = true;
            // This mirrors HandleShowString; any change to colours or warnings has to be made in
            // both methods.
            UnitText = multiLangString;
            LeftSideImage = GetImage(rowIdent);
            SetClientInterfaceConsistencyCheckWarnings(rowIdent, columnIdent, consistencyCheckStatus);
            if (isOnline)
            {
                BackColor = RowIdentifier.IsValid(rowIdent)
                    ? CellColors.OnlineColor
                    : CellColors.ErrorColor;
            }
            else
            {
                BackColor = RowIdentifier.IsValid(rowIdent)
                    ? CellColors.NormalColor
                    : CellColors.ErrorColor;
            }

            ShowLeftArea = true;
        }

        /// <summary>
        /// Checks if the specified column identifier belongs to the name column
        /// </summary>
        /// <param name="columnIdent">The column identifier.</param>
        /// <returns></returns>
        private static bool IsNameColumn(string columnIdent)
        {
            // This must match the name column identifier passed in by the caller, or no
            // consistency warning is ever set or cleared.
            return columnIdent == "NodeName";
        }

        /// <summary>
        /// Gets the icon for the kind of node shown in the row
        /// </summary>
        /// <param name="rowIdent">The browsable</param>
        /// <returns></returns>
        private static ImageResource GetImage(IBrowsable rowIdent)
        {
            // Order matters where a row satisfies more than one check; the first match decides the
            // icon, so specific list types come before the generic browser checks.
            if (RowIdentifier.IsTypeof<ICreationNode>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_CreateNewItem);
            }

            if (RowIdentifier.IsTypeof<IDataAccessNode>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_DataAccess);
            }

            if (RowIdentifier.IsTypeof<IReadListFolder>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_ReadListFolder);
            }

            if (RowIdentifier.IsTypeof<IWriteListFolder>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_WriteListFolder);
            }

            if (RowIdentifier.IsTypeof<IMethodListFolder>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_MethodListFolder);
            }

            if (RowIdentifier.IsTypeof<IReadList>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_ReadList);
            }

            if (RowIdentifier.IsTypeof<IWriteList>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_WriteList);
            }

            if (RowIdentifier.IsTypeof<IMethodList>(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_MethodList);
            }

            //Generic Browser rows
            if (RowIdentifier.IsObject(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_ProgramBlockClassInstance);
            }

            if (RowIdentifier.IsFolder(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_Folder);
            }

            if (RowIdentifier.IsProperty(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
            }

            if (RowIdentifier.IsMethod(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_OPC_UA_Method);
            }
            if (RowIdentifier.IsInputOrOutputArgumentFolder(rowIdent))
            {
                // icon is the same for result and input arguments
                return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
            }
            if (RowIdentifier.IsArgument(rowIdent))
            {
                return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
            }

            //Now we know all but the tag nodes
            return new ImageResource(MainEditor.ICO_PE_Tag);
        }

        /// <summary>
        /// Sets or clears the warning flags on the name cell's NodeClassAdapter; other columns,
        /// non-list rows and other adapters are left untouched.
        /// </summary>
        private static void SetClientInterfaceConsistencyCheckWarnings(IBrowsable rowIdent, string columnIdent, FeedbackMessageCodes consistencyCheckStatus = FeedbackMessageCodes.None)
        {
            ListDataNode dataNode = null;
            if (!RowIdentifier.IsListNode(rowIdent, out dataNode) || !IsNameColumn(columnIdent))
                return;

            if (!((rowIdent as OpcUaCommonGridRow)?.GetPropertyAdapter(columnIdent) is NodeClassAdapter adapter))
                return;

            // A status without a case here leaves both flags as they were rather than clearing
            // them.
            if (consistencyCheckStatus != FeedbackMessageCodes.None)
            {
                switch (consistencyCheckStatus)
                {
                    case FeedbackMessageCodes.ClientInterfaceMissesMethodWarning:
                        //missing method as precondition
                        adapter.HasInvalidNodeIdWarning = true;
                        break;
                    case FeedbackMessageCodes.ClientInterfaceHasInvalidSignatureWarning:
                        //invalid out- or input arguments as precondition
                        adapter.IsInvalidMethod = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Only the None status clears the flags, so a warning stays shown until a check
                // reports None.
                adapter.HasInvalidNodeIdWarning = false;
                adapter.IsInvalidMethod = false;
            }
        }
    }
}
