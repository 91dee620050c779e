/*
 * Observer that declares which view types it handles and receives model change notifications.
 */
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.ModelChange
{
    internal interface IModelChangeObserver
    {
        bool IsResponsible(ViewType viewType);
        void Notify(IModelChangeNotication notification);
    }
}
