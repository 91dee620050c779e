/*
 * Paints the tree view's status column. Read list, write list and method list rows get a done or
 * warning icon once a consistency check has run. Other columns keep the left area hidden, and
 * other rows, or rows checked before any check has run, get no image.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using Automation.Basics;
  using Automation.Basics.Browsing;
  using Automation.UI.Controls.Grid;
  using DataModel.TreeView;
  using Welrator.OpcUa.BusinessLogic.Nodes;
  using Welrator.OpcUa.Resources;

    /// <summary>
    /// Class StatusCellPainter
    /// </summary>
    internal sealed class StatusCellPainter : IndentationIconStringCellPainter
    {
        public StatusCellPainter(IBrowsable rowIdent, string columnIdent, IIndentationIconProvider indentationIconProvider, bool consistencyCheckExecuted, bool hasInvalidNodes)
            : base(indentationIconProvider)
        {
            // Hidden by default so that columns other than the status column return with no left
            // area.
            ShowLeftArea = false;

            if (!IsStatusColumn(columnIdent))
            {
                return;
            }

            ShowLeftArea = true;
            BackColor = CellColors.NormalColor;
            LeftSideImage = GetImage(rowIdent, consistencyCheckExecuted, hasInvalidNodes);
        }

        private static bool IsStatusColumn(string columnIdent)
        {
            return columnIdent == "TreeViewStateNodeColumn";
        }

        private ImageResource GetImage(IBrowsable rowIdent, bool consistencyCheckExecuted, bool hasInvalidNodes)
        {
            OpcTreeNode opcTreeNode = rowIdent as OpcTreeNode;

            // Only OpcTreeNode rows whose data node is a ReadList, WriteList or MethodList go on.
            // A null row fails all three tests and gets no image.
            if (!(opcTreeNode?.DataNode is ReadList) && !(opcTreeNode?.DataNode is WriteList) && !(opcTreeNode?.DataNode is MethodList))
            {
                return null;
            }

            if (!consistencyCheckExecuted)
            {
                return null;
            }

            // Once a check has run, invalid nodes select the warning icon and all other cases
            // select the done icon.
            if (hasInvalidNodes)
            {
                return new ImageResource(MainEditor.ICO_PE_Tree_StepWarning);
            }
            else
            {
                return new ImageResource(PropertyPage.ICO_PE_Tree_StepDone);
            }
        } 
    }
}
