/*
 * Button panel actions: open a dialog frame from a payload provider, connect online, and
 * disconnect.
 */
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace Siemens.Welrator.OpcUa.UserInterface
{
    internal interface IButtonPanelLogic
    {
        void OpenDialogFrame(IOnlineAccessPayloadProvider payloadProvider);
        void ConnectOnline();
        void DisconnectOnline();
    }
}
