// Part of the stand-in for the host framework.

using Siemens.Automation.Basics;
namespace Siemens.Automation.FrameApplication.PropertyEditor
{
    public interface IPropertyPageTab
    {
        void UpdatePropertyPage(ISelectionProvider selectionProvider, IWorkingContext workingContext);
    }
}
