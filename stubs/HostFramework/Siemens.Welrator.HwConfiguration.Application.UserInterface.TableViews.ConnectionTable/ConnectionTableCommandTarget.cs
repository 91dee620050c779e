// Part of the stand-in for the host framework.
using System.Collections;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable
{
    /// <summary>
    /// The command Evvaza.Application.LoadConnTableForPG: creates the connection table (a
    /// <see cref="ConnectionTableGrid"/>) of the command's context object and returns it as the result's value.
    /// </summary>
    public class ConnectionTableCommandTarget : ServiceDlc, ICommandTarget
    {
        public bool IsResponsible(ICommand command) => command?.CommandID == "Evvaza.Application.LoadConnTableForPG";

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => true;

        public CommandResult Execute(ICommand command)
        {
            var grid = new ConnectionTableGrid(command.Arguments["WorkingContext"] as IWorkingContext ?? WorkingContext);
            grid.SetContextObject((command.CommandObjects ?? new ArrayList()).Cast<object>().ToList());
            return new CommandResult(CommandReturnCodes.OK) { ReturnValue = grid };
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => TargetUndoBehavior.None;

        public string CreateMacro(ICommand command) => string.Empty;

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = detailedDescription = tooltipText = null;
        }
    }
}
