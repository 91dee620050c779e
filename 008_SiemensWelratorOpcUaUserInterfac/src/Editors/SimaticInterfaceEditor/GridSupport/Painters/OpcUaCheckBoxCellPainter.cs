namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters
{
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.UI.Controls;
    using Siemens.Automation.UI.Controls.Grid;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
    using System.Windows.Forms;

    /// <summary>
    /// Painter for the CheckBox cell
    /// </summary>
    internal class OpcUaCheckBoxCellPainter : CheckBoxCellPainter
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="rowIdent">the <see cref="IBrowsable"/></param>
        public OpcUaCheckBoxCellPainter(IBrowsable rowIdent)
        {
            // Only rows whose data node is a UaDataWelratorElementNode get a check box; for all
            // other rows the base painter is left as it is.
            bool isCheckBox = ((rowIdent as OpcUaElementGridRow)?.DataNode as UaDataWelratorElementNode) != null;

            if (!isCheckBox)
            {
                return;
            }

            // Check-box rows always start checked and centred, and their cell value is set to
            // match.
            CheckBoxAlignment = Alignment.Middle;
            CheckedState = CheckState.Checked;
            CheckValue = CheckState.Checked;
            SetCellValue(CheckState.Checked);
        }
    }
}
