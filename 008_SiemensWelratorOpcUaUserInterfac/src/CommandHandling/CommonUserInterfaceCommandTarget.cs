/*
 * Command target for the OPC UA navigation commands that add a server interface file or a new
 * client configuration. PostAttach resolves the OPC UA service, a business-logic command helper
 * and a UI command helper, which later calls depend on. Execute checks responsibility and the
 * read-only state, then either shows the new-server-interface dialog or forwards creation to a
 * business-logic command. On success, the created object is opened in its editor and revealed in
 * the project navigator. Undo descriptions are built from the command id's last segment.
 */
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Features;
using Siemens.Automation.FrameApplication.Extensions;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using static Siemens.Welrator.OpcUa.BusinessLogic.OpcUaFeatures;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog;
using Siemens.Automation.Basics.Goto;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{
   internal class CommonUserInterfaceCommandTarget : DlcBase, ICommandTarget
   {
      /// <summary>
      /// The two folder names that EvaluateCommandDescription matches exactly to pick the client or
      /// server creation command.
      /// </summary>
      private const string s_ClientFolderData = "OpcUaClientFolderData";
      private const string s_ServerFolderData = "OpcUaServerFolderData";

      private IOpcUaService m_OpcUaService;
      private BusinessLogic.ICommandHelper m_BlCommandHelper;
      private BusinessLogic.ICommandHelper m_UiCommandHelper;
      private IOpcUaFeatureService m_OpcUaFeatureService;
      private const string m_NewServerInterfaceViewId = "Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.NewServerInterfaceDialogView";

      private CommonUserInterfaceCommandTarget()
      { }

      /// <summary>
      /// The order matters: the business-logic helper comes from the OPC UA service's factory and
      /// stays null if that service could not be loaded. The UI helper wraps the frame's command
      /// processor. The base class is attached last.
      /// </summary>
      protected override void PostAttach()
      {
         m_OpcUaService = (WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
         m_BlCommandHelper = m_OpcUaService?.ServiceFactory.GetService<BusinessLogic.ICommandHelper>();
         Siemens.Automation.CommonServices.ICommandProcessor icommandProcessor = WorkingContext.DlcResolver.Get<Siemens.Automation.CommonServices.ICommandProcessor>();
         m_UiCommandHelper = new BusinessLogic.CommandHelper(icommandProcessor);
         m_OpcUaFeatureService = new OpcUaFeatureService(WorkingContext);

         base.PostAttach();
      }

      /// <summary>
      /// Only the OPC UA service reference is cleared. The command helpers and the feature service
      /// keep their instances.
      /// </summary>
      protected override void PreDetach()
      {
         m_OpcUaService = null;

         base.PreDetach();
      }

      bool ICommandTarget.IsResponsible(ICommand command)
      {
         return GetIsResponsible(command);
      }

      /// <summary>
      /// Returns false for commands this target does not handle, leaving them to other targets. For
      /// handled commands, the enabled state comes from GetIsEnabled.
      /// </summary>
      bool ICommandTarget.UpdateCommandUI(ICommand command, [JetBrains.Annotations.NotNull]ICommandUIUpdate updateUi)
      {
         if (updateUi == null)
         {
            throw new ArgumentNullException(nameof(updateUi));
         }

         if (!GetIsResponsible(command))
         {
            return false;
         }

         updateUi.Enabled = GetIsEnabled(command);

         return true;
      }

      CommandResult ICommandTarget.Execute(ICommand command)
      {
         // Unhandled commands, and handled ones whose first object is read-only, are cancelled
         // before any work is done.
         if (!GetIsResponsible(command) || !GetIsEnabled(command))
         {
            return new CommandResult(CommandReturnCodes.Cancel);
         }

         CommandResult commandResult = new CommandResult(CommandReturnCodes.Cancel);

         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddServerInterfaceFile":
               // With either interfaces feature flag on, targets that support the NewSubtypes
               // feature get the dialog, while other targets get a plain configuration. With both
               // flags off, a configuration is always created directly.
               if ((FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") ?? false) ||
                   (FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") ?? false))
               {
                  // The first command object is read without a count check.
                  ICoreObject irequestedCoreObject = command.CommandObjects[0] as ICoreObject;
                  if (NewSubTypesSupported(irequestedCoreObject))
                  {
                     commandResult = ExecuteAddServerInterfaceFile(command);
                  }
                  else
                  {
                     commandResult = AddNewConfiguration(command);
                     OpenAndSelectConfigurationObject(commandResult);
                  }
               }
               else
               {
                  commandResult = AddNewConfiguration(command);
                  OpenAndSelectConfigurationObject(commandResult);
               }
               break;
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile":
               commandResult = ExportServerInterfaceFile(command);
               break;
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddNewClientConfiguration":
               commandResult = AddNewConfiguration(command);
               OpenAndSelectConfigurationObject(commandResult);
               break;
            default:
               break;
         }

         return commandResult;
      }

      /// <summary>
      /// A null object, or a null target from GetTarget, counts as unsupported. Otherwise the
      /// feature service decides for NewSubtypes.
      /// </summary>
      private bool NewSubTypesSupported(ICoreObject obj)
      {
         ICoreObject irequestedCoreObject = (obj == null) ? null : obj.GetTarget();

         if (irequestedCoreObject == null)
         {
            return false;
         }

         return m_OpcUaFeatureService.IsFeatureSupported(irequestedCoreObject, BusinessLogic.OpcUaFeatures.Feature.NewSubtypes);
      }

      /// <summary>
      /// The result stays Cancel unless the dialog is created and closed with OK. The OK result is
      /// whatever the dialog stored in the payload. The dialog's check box decides whether the new
      /// object is opened and revealed.
      /// </summary>
      private CommandResult ExecuteAddServerInterfaceFile(ICommand command)
      {
         CommandResult cmdResult = new CommandResult(CommandReturnCodes.Cancel);
         ICoreObject icoreObject = command.CommandObjects[0] as ICoreObject;
         BusinessLogic.INewServerInterfaceDialogPayload payload = InitNewServerInterfaceDialogPayload(icoreObject);
         IDialogFrame dialogFrame = CreateNewServerInterfaceDialog(payload);

         if (dialogFrame == null)
         {
            return cmdResult;
         }

         if (dialogFrame.Show() == DialogResult.OK)
         {
            cmdResult = payload.AddServerInterfaceCommandResult;

            if (dialogFrame.CheckBoxState)
            {
               OpenAndSelectConfigurationObject(cmdResult);
            }
         }
         else
         {
            return cmdResult;
         }

         return cmdResult;
      }

      private BusinessLogic.INewServerInterfaceDialogPayload InitNewServerInterfaceDialogPayload(ICoreObject coreObject)
      {
         NewServerInterfaceDialogPayload newDataPayload = new NewServerInterfaceDialogPayload(
            WorkingContext,
            m_OpcUaService,
            coreObject);

         // The preselected icon button depends on the flag: index 1 with the WELRATOR flag, index
         // 0 otherwise.
         string selectedType = (FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") ?? false) ? 
            NewServerInterfaceDialogConstants.IconButtonsNames[1] : 
            NewServerInterfaceDialogConstants.IconButtonsNames[0];

         // Companion-specification type when its flag is on, Custom otherwise. If both flags are
         // on, the preselected button is index 1 and the type is CompanionSpecification.
         BusinessLogic.ServerInterfaceTypes serverInterfaceType =
            (FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") ?? false) ?
               BusinessLogic.ServerInterfaceTypes.CompanionSpecification :
               BusinessLogic.ServerInterfaceTypes.Custom;   

         newDataPayload.Initialize(selectedType, serverInterfaceType);

         return newDataPayload;
      }

      private IDialogFrame CreateNewServerInterfaceDialog(BusinessLogic.INewServerInterfaceDialogPayload payload)
      {
         // Loads the view manager, opens a new frame group, shows the dialog view with the payload
         // as its only argument, and asks the result for IDialogFrame. A null at any step yields
         // null.
         IDialogFrame dialog = ((WorkingContext?.DlcManager?.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager)?.CreateFrameGroup(null)
            ?.Show(m_NewServerInterfaceViewId, new object[] { payload }))?.GetService(typeof(IDialogFrame)) as IDialogFrame;

         return dialog;
      }

      TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
      {
         // Every command is reported as trackable for undo.
         return TargetUndoBehavior.Trackable;
      }

      string ICommandTarget.CreateMacro(ICommand command)
      {
         return null;
      }

      /// <summary>
      /// The three known ids share the generic description. Any other id gets empty strings for all
      /// three outputs.
      /// </summary>
      void ICommandTarget.GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
      {
         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddServerInterfaceFile":
               GetGenericDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
               break;
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile":
               GetGenericDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
               break;
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddNewClientConfiguration":
               GetGenericDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
               break;
            default:
               simpleDescription = string.Empty;
               detailedDescription = string.Empty;
               tooltipText = string.Empty;
               break;
         }
      }

      private void GetGenericDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
      {
         string commandId = command.CommandID;
         // Takes the text after the last dot. For example,
         // "…CommandHandling.AddNewClientConfiguration" becomes "AddNewClientConfiguration", so
         // the resource key is "Undo_AddNewClientConfiguration".
         string commandName = commandId.Substring(commandId.LastIndexOf('.') + 1);

         simpleDescription = new MultiLanguageString("Undo_" + commandName, typeof(Resources.Commands));
         // The same string object serves as simple description, detailed description and tooltip.
         tooltipText = detailedDescription = simpleDescription;
      }

      /// <summary>
      /// Throws if the first command object is not an ICoreObject, or if the business-logic helper
      /// was not obtained in PostAttach.
      /// </summary>
      private CommandResult AddNewConfiguration(ICommand command)
      {
         ICoreObject coreObject = command.CommandObjects[0] as ICoreObject;
         if (coreObject == null)
         {
            throw new ArgumentNullException(nameof(coreObject));
         }

         if (m_BlCommandHelper == null)
         {
            throw new ArgumentNullException();
         }

         string commandDescriptionId = EvaluateCommandDescription(coreObject);

         return CreateNewConfiguration(command, commandDescriptionId);
      }

      /// <summary>
      /// Exact, case-sensitive name match. Any other folder name yields string.Empty as the command
      /// id.
      /// </summary>
      private string EvaluateCommandDescription(ICoreObject coreObject)
      {
         string name = coreObject.GetName();
         if (name == s_ClientFolderData)
         {
            return "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientConfiguration";
         }

         if (name == s_ServerFolderData)
         {
            return "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration";
         }

         return string.Empty;
      }

      private CommandResult CreateNewConfiguration(ICommand command, string commandDescription)
      {
         // The business-logic command receives the original command's objects and arguments
         // unchanged. Only its inner CommandResult is passed back.
         ICommand cmd = m_BlCommandHelper.CreateCommand(commandDescription);
         cmd.CommandObjects = command.CommandObjects;
         cmd.Arguments = command.Arguments;
         var result = m_BlCommandHelper.Execute(cmd);

         return result.CommandResult;
      }

      /// <summary>
      /// Nothing happens unless the result is Ok. The editor is opened first, then a navigation
      /// command targets the project navigator with the node expanded. ReturnValue is cast to
      /// ICoreObject without a null check.
      /// </summary>
      private void OpenAndSelectConfigurationObject(CommandResult result)
      {
         if (result.ReturnCode != CommandReturnCodes.Ok)
         {
            return;
         }

         ICoreObject IconfigurationObject = result.ReturnValue as ICoreObject;

         OpenConfigurationEditor(IconfigurationObject);

         ICommand cmd = m_UiCommandHelper.CreateCommand("Application.GotoNavigation", new System.Collections.Generic.List<object> { IconfigurationObject });

         NameObjectCollection args = new NameObjectCollection(2);
         args["GenericBrowser.ID"] = "ProjectNavigator";
         args["Expand"] = "true";

         cmd.Arguments = args;

         m_UiCommandHelper.Execute(cmd);
      }

      private void OpenConfigurationEditor(ICoreObject coreObject)
      {
         ICommand cmd = m_UiCommandHelper.CreateCommand("Application.EditObject",
            new System.Collections.Generic.List<object> { coreObject });

         m_UiCommandHelper.Execute(cmd);
      }

      private CommandResult ExportServerInterfaceFile(ICommand command)
      {
         // A new export service is created for each call, sharing the business-logic helper.
         ExportServerInterfaceService service = new ExportServerInterfaceService(WorkingContext, m_BlCommandHelper);
         return service.ExportServerInterfaceFile(command);
      }

      /// <summary>
      /// Only these two ids are claimed by IsResponsible, UpdateCommandUI and Execute.
      /// </summary>
      private bool GetIsResponsible(ICommand command)
      {
         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddServerInterfaceFile":
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddNewClientConfiguration":
               return true;
            default:
               return false;
         }
      }

      /// <summary>
      /// Throws on a null command. The two handled ids are disabled when their first object is
      /// read-only, and every other id counts as enabled.
      /// </summary>
      private bool GetIsEnabled([JetBrains.Annotations.NotNull]ICommand command)
      {
         if (command == null)
         {
            throw new ArgumentNullException(nameof(command));
         }

         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddServerInterfaceFile":
            case "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddNewClientConfiguration":
               return !IsReadOnly(command);
            default:
               return true;
         }
      }

      /// <summary>
      /// A missing or empty object list, or a first object that is not an ICoreObject, counts as
      /// writable. Only the first object is checked.
      /// </summary>
      private bool IsReadOnly(ICommand command)
      {
         if (command.CommandObjects == null || command.CommandObjects.Count == 0)
         {
            return false;
         }

         ICoreObject icoreObject = command.CommandObjects[0] as ICoreObject;
         return (icoreObject != null && icoreObject.IsReadOnly);
      }
   }
}
