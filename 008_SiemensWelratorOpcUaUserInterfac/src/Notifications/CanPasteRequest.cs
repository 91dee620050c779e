/*
 * Can-paste query aimed at the ReaderWriter view. It holds the candidate data, and its settable
 * ReturnValue, false until assigned, lets the answer be written back into the same object.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class CanPasteRequest:ICanPasteRequest
    {
        public CanPasteRequest(object data)
        {
            Data = data;
        }       

        public NotificationType NotificationType => NotificationType.CanPaste;        

        public ViewType ViewType => ViewType.ReaderWriter;

        public object Data { get; set; }

        public bool ReturnValue { get; set; }
    }
}
