using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines behavior for proxy usage to special editor/views (interface) services within the OPC UA Editor.
    /// </summary>
    internal interface IServerInterfaceDataProxy
    {
        /// <summary>
        /// Sets the given data given to the clipboard about data/node exchange between different locations.
        /// </summary>
        /// <param name="dataObject">The data object to be set to the clipboard</param>
        void SetDataToClipboard(IDataObject dataObject);

        /// <summary>
        /// Creates the data object.
        /// </summary>
        /// <returns>Returns the created data object</returns>
        IDataObject CreateDataObject();

        /// <summary>
        /// Gets the default drop target (object) of the currently displayed view.
        /// </summary>
        /// <param name="viewId">Flags the currently displayed view in question (e.g. interface view).</param>
        /// <returns>Returns the default drop target <see cref="IBrowsable"/> used in drag and drop operations</returns>
        IBrowsable GetDefaultDropTarget(string viewId);
    }
}
