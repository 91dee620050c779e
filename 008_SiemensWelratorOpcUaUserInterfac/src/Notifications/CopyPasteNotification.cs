/*
 * Copy-paste notification with a fixed CopyPaste type, carrying the pasted data, a start index and
 * the view type supplied by the caller. Data and StartIndex stay writable after construction,
 * while ViewType is fixed.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class CopyPasteNotification : ICopyPasteNotification
    {
        public CopyPasteNotification(object data, int startIndex, ViewType viewType)
        {
            Data = data;
            StartIndex = startIndex;
            ViewType = viewType;
        }

        public NotificationType NotificationType => NotificationType.CopyPaste;

        public ViewType ViewType { get; }

        public object Data { get; set; }
        public int StartIndex { get; set; }
    }
}
