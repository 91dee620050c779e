// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public interface IGenericBrowser
    {
        void InitBrowser(string browserId);
        void DefineViewScope(string viewScope);
        IBrowsable GetParent(IBrowsable browsable);
        IBrowsableCollection GetChildren(IBrowsable parent, BrowsableCollectionBehavior behavior);
    }
}
