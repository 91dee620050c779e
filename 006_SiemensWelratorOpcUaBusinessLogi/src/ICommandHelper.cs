/*
 * Creates commands by id, optionally with a list of command objects, and runs them; Execute
 * returns an ICommand.
 */
using Siemens.Automation.CommonServices;
using System.Collections;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface ICommandHelper
  {
    ICommand Execute(ICommand command);

    ICommand CreateCommand(string commandId);

    ICommand CreateCommand(string commandId, IList commandObjects);
  }
}
