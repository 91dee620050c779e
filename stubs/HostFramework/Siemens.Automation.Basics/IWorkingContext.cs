// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public interface IWorkingContext
    {
        IDlcManager DlcManager { get; }
        IWorkingContext Parent { get; }
        IDlcResolver DlcResolver { get; }
        bool IsViewContext { get; }
        IWorkingContext SiblingInBusinessLogicContext { get; }
    }
}
