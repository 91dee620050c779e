/*
 * Registry that stores views under string ids, removes them by id, and looks them up through
 * FindView.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal interface IViewRegistrationService
    {
        void Register(string viewId, IView view);
        void Deregister(string viewId);   
        IView FindView(string viewId);
    }
}
