// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public static class PropertyViewInfoFactory
    {
        /// <summary>The info (tab id, selection info) of what the inspector shows.</summary>
        public static dynamic CreateShowPropertyViewInfo(params object[] args) { return new ShowPropertyViewInfo(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : null); }

        /// <summary>Puts the info (second argument) among the arguments of the command (first argument).</summary>
        public static dynamic AddInfoToCommand(params object[] args)
        {
            var command = args.Length > 1 ? args[0] as ICommand : null;
            if (command != null)
            {
                command.Arguments[ShowPropertyViewInfo.ArgumentKey] = args[1];
            }
            return command;
        }
    }
}
