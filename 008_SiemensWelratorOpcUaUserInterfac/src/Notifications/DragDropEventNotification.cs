/*
 * Drag-and-drop notification whose data, view type and start index are fixed in the constructor.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class DragDropEventNotification : IDragDropNotification
    {
        private readonly object m_Data;
        private readonly ViewType m_ViewType;
        private readonly int m_StartIndex;

        /// <summary>
        /// Every member is an explicit interface implementation, so these values can be read only
        /// through an IEventNotification or IDragDropNotification reference, never through the
        /// class type itself.
        /// </summary>
        NotificationType IEventNotification.NotificationType => NotificationType.DragDrop;

        ViewType IEventNotification.ViewType => m_ViewType;

        object IDragDropNotification.Data => m_Data;

        int IDragDropNotification.StartIndex => m_StartIndex;

        public DragDropEventNotification(object data, ViewType viewType, int startIndex)
        {
            m_Data = data;
            m_ViewType = viewType;
            m_StartIndex = startIndex;
        }        
    }
}
