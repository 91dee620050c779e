using System.Drawing;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines capabilities for the <see cref="ReadWriteDragDropSupport"/> class.
    /// </summary>
    internal interface IReadWriteDragDropSupportDataProvider : System.IServiceProvider
    {
        /// <summary>
        /// Sends the given notification to all subscribers
        /// </summary>
        /// <param name="notification">The event notification to be sent</param>
        void SendNotification(IEventNotification notification);

        /// <summary>
        /// Gets the index where the selected source nodes will be pasted (inserted or overwritten) in the target list.
        /// </summary>
        /// <param name="grid">The target view (grid)</param>
        /// <param name="globalPoint">The source point for the paste operation</param>
        /// <returns>The index of the first element to be overwritten</returns>
        int GetStartIndex(IGrid grid, Point globalPoint);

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
