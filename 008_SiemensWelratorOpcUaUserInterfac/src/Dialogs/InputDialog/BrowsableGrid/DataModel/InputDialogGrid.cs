/*
 * Defines the input dialog's grid model. The constructor runs the base initialization, and the
 * overrides create an InputDialogGridRow for each data node, each row with its own new
 * ClientClipboardRenderer. The browsing collection is a CommonGridCollection bound to this grid.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.DataModel
{
    internal class InputDialogGrid : CommonStandardGrid<InputDialogGridRow>
    {
        public InputDialogGrid()
        {
            Initialzation();
        }

        public override IBrowsable CreateBrowsableRow(IDataNode node, IBrowsable browsable)
        {
            return new InputDialogGridRow(node, browsable, new ClientClipboardRenderer());
        }

        public override IBrowsableCollection CreateBrowsableCollection()
        {
            return new CommonGridCollection(this);
        }
    }
}
