// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    public interface ICommandTarget
    {
        bool IsResponsible(ICommand command);
        bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi);
        CommandResult Execute(ICommand command);
        TargetUndoBehavior GetUndoBehavior(ICommand command);
        string CreateMacro(ICommand command);
        void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText);
    }
}
