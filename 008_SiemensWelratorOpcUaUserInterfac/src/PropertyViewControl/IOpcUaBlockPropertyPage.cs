/*
 * Property page contract holding a PropertyView, a property container and an online-or-read-only
 * flag, with Initialize and methods that add client interface, data access and block parameter
 * page bodies by name.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls.PropertyViewControl;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl
{
    internal interface IOpcUaBlockPropertyPage
    {
        PropertyView PropertyView { get; set; }
        bool IsOnlineOrReadOnly { get; set; }
        IPropertyContainer PropertyContainer { get; set; }

        void Initialize();
        void AddPageBodyClientInterface(string name);
        void AddPageBodyDataAccess(string name);
        void AddPageBodyBlockParameter(string name);
    }
}
