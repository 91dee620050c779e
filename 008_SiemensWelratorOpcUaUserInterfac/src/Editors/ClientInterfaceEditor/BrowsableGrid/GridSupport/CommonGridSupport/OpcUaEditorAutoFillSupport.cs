/*
 * Holds no state and defines nothing beyond a public parameterless constructor.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    class OpcUaEditorAutoFillSupport
    {
        #region Constructor

        public OpcUaEditorAutoFillSupport()
        {
        }
        #endregion
    }
}
