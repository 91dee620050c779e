using System.Drawing;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines capabilities for the <see cref="TreeViewDragDropSupport"/> class.
    /// </summary>
    internal interface ITreeViewDragDropSupportDataProvider : System.IServiceProvider
    {
        /// <summary>
        /// Sends the given notification to all subscribers
        /// </summary>
        /// <param name="notification">The event notification to be sent</param>
        void SendNotification(IEventNotification notification);

        /// <summary>
        /// Gets the target/ drop node of a drag and drop operation.
        /// </summary>
        /// <param name="grid">The target grid.</param>
        /// <param name="globalPoint">The source point of the paste operation</param>
        /// <returns>The target/ drop node</returns>
        IDataNode GetTargetNode(IGrid grid, Point globalPoint);

        /// <summary>
        /// Gets the default drop target (object) of the currently displayed view.
        /// </summary>
        /// <param name="viewId">Flags the currently displayed view in question (e.g. interface view).</param>
        /// <returns>Returns the default drop target <see cref="IBrowsable"/> used in drag and drop operations</returns>
        IBrowsable GetDefaultDropTarget(string viewId);

        /// <summary>
        /// Determines whether the IDE is readonly or not.
        /// </summary>
        /// <returns><code>true</code> if the IDE is readonly, otherwise <code>false</code>.</returns>
        bool IsReadOnly();
    }
}
