/*
 * Drag and drop support for the element viewer: sending event notifications, finding the target
 * data node in a grid at a global point, getting a default drop target per view id, creating data
 * objects and placing them on the clipboard, and read-only and validity checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    internal interface IOpcUaElementViewerDragDropDataProvider : IServiceProvider
    {
        void SendNotification(IEventNotification notification);

        IDataNode GetTargetNode(IGrid grid, Point globalPoint);

        IBrowsable GetDefaultDropTarget(string viewId);

        void SetDataToClipboard(IDataObject dataObject);

        IDataObject CreateDataObject();

        bool IsReadOnly();

        bool IsValidObject();
    }
}
