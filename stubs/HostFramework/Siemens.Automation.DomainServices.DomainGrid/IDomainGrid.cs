// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.DomainGrid
{
    public interface IDomainGrid
    {
        void DisposeGrid();
        void SetContextObject(object p0);
        void RefreshData(object p0);
        System.Windows.Forms.Control GetBaseControl();
    }
}
