/*
 * Carries what the new server interface dialog needs and yields: the associated core object, the
 * OPC UA service, dialog data and the add command's result. Initialize takes the same arguments as
 * INewServerInterfaceDialogData.Initialize.
 */
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  public interface INewServerInterfaceDialogPayload
  {
    ICoreObject AssociatedCoreObject { get; set; }
    IOpcUaService OpcUaService { get; set; }
    CommandResult AddServerInterfaceCommandResult { get; set; }
    INewServerInterfaceDialogData DialogData { get; set; }
    void Initialize(string btnName, ServerInterfaceTypes serverInterfaceType);
    void SaveDialogData();
  }
}
