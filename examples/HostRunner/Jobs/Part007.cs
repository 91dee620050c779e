/*
 * Loads the restart load-condition DLC through the host's DLC manager and puts one condition name
 * to it. It calls SetCondition, then DoAction, and joins the status, the helper's message count
 * and the action's result into one line.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;

namespace HostRunner.Jobs
{
    /// <summary>O8 (007): the server-restart load condition, as the load dialog asks it before a download.</summary>
    internal static class Part007
    {
        private const string LoadConditionDlc = "Siemens.Welrator.OpcUa.BusinessLogic.Common.Online.LoadCondition.RestartOpcUaServerLoadConditionBusinessLogicDlc";

        [Job("O8R", "<condition name>   ask the server-restart load condition of 007 about a load condition")]
        private static object SetCondition(Host host, string[] args)
        {
            var condition = (ILoadCondition)host.WorkingContext.DlcManager.Load(LoadConditionDlc);
            var helper = new LoadConditionHelper();
            var arguments = new NameObjectCollection();
            SetConditionStatus status = condition.SetCondition(args[0], null, helper, arguments);
            // DoAction gets the same arguments collection as SetCondition, so any entries
            // SetCondition adds to it reach DoAction.
            DoActionStatus action = condition.DoAction(args[0], null, arguments);
            return args[0] + ": " + status + ", " + helper.MessageCount + " message(s), action " + action;
        }
    }
}
