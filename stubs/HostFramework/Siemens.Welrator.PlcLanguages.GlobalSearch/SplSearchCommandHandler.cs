// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.GlobalSearch
{
    public static class SplSearchCommandHandler
    {
        /// <summary>The properties dialog of a search hit: no dialog here, the command is left unhandled.</summary>
        public static CommandResult ShowSplPropertiesDialog(ICommand command) => new CommandResult(CommandReturnCodes.NotHandled);
    }
}
