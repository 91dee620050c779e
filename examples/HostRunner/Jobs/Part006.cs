using System;
using System.Collections;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace HostRunner.Jobs
{
    /// <summary>
    /// The jobs of part 006 (OPC UA business logic): each goes through the part's command target and
    /// its OPC UA service DLC, as the host's command processor and DLC manager call them.
    /// </summary>
    internal static class Part006
    {
        private const string CommandPrefix = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.";
        private const string CommonCommandTarget = CommandPrefix + "CommonCommandTarget";

        /// <summary>Runs an OPC UA command on a project object through the part's common command target.</summary>
        internal static CommandResult Execute(Host host, string command, ICoreObject commandObject, NameObjectCollection arguments = null)
        {
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(CommonCommandTarget);
            ICommand cmd = host.CommandProcessor.CreateCommand(CommandPrefix + command, new ArrayList { commandObject }, arguments ?? new NameObjectCollection(), target);
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        private static string Describe(CommandResult result)
        {
            var created = result.ReturnValue as CoreObject;
            string text = result.ReturnCode.ToString();
            if (created != null)
            {
                text += ": " + CoreProject.PathOf(created) + " (" + created.TypeName + ", subtype " + created.GetAttribute("Subtype") + ")";
            }
            if (result.Exception != null)
            {
                text += ": " + result.Exception.Message;
            }
            return text;
        }

        [Job("O1", "<server folder> [Subtype] [Name]   create a server interface (OpcUa.ServerConfiguration, OpcUa.WelratorInterface, OpcUa.ReferenceNamespace)")]
        private static object CreateServerInterface(Host host, string[] args)
        {
            var arguments = new NameObjectCollection();
            if (args.Length > 1) arguments["Subtype"] = args[1];
            if (args.Length > 2) arguments["ServerInterfaceName"] = args[2];
            arguments["Author"] = "Welrator";
            return Describe(Execute(host, "AddNewServerConfiguration", host.Object(args[0]), arguments));
        }
    }
}
