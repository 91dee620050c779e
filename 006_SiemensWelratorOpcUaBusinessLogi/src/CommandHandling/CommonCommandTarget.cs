/*
 * Handles the OPC UA business-logic commands. The command framework asks IsResponsible and
 * UpdateCommandUI, then calls Execute, which checks responsibility and enablement again and routes
 * the command ID to one private handler. Handlers read their inputs from command.CommandObjects
 * (the target object at index 0, sometimes a list handler at index 1) or from named
 * command.Arguments. They do their work through services obtained from the OPC UA service's
 * ServiceFactory, such as configuration object adapters, the core object factory and the block
 * service. The OPC UA service and the navigation service are resolved in PostAttach, and PreDetach
 * drops the OPC UA service again; the engineering state is created lazily, and its ModeActive flag
 * changes how some handlers show feedback, import and check names. The paste commands share
 * GetClipboardObjects, IsDeleted and limit checks before they copy clipboard objects under the
 * destination.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Xml;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.FolderService;
using Siemens.Automation.Multiuser;
using Siemens.Automation.Openness.State;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Structures;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Transformation;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling
{
   /// <summary>
   /// Command target for the common OPC UA business logic commands
   /// </summary>
   internal class CommonCommandTarget : DlcBase, ICommandTarget
   {
      /// <summary>
      /// Resource id of the title used for the message box that ShowServerInterfacePasteErrors
      /// shows for the first paste error.
      /// </summary>
      private const string s_ServerInterfacePasteTitleId = "ServerInterface_FailedToPaste_Title";
      private const string s_EmptyId = "";

      /// <summary>
      /// Engineering State
      /// </summary>
      private IEngineeringState EngineeringState =>
         m_EngineeringState
         ?? (m_EngineeringState = StateFactory.CreateEngineeringStateInstance(WorkingContext, false));

      /// <summary>
      /// Default Constructor
      /// </summary>
      CommonCommandTarget()
      {
      }

      /// <summary>
      /// Post attach
      /// </summary>
      protected override void PostAttach()
      {
         // Loads the OPC UA service DLC by its type name and asks it, as an IServiceProvider, for
         // IOpcUaService. If the DLC isn't a service provider or doesn't offer the service,
         // m_OpcUaService stays null, and handlers that dereference its ServiceFactory throw
         // NullReferenceException.
         m_OpcUaService = (WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService))
            as IOpcUaService;
         // Cached once here for the read-only checks used by GetIsEnabled. It stays null whenever
         // the OPC UA service is null, and those checks then report the data blocks as writable.
         m_ObjectFrameNavigationService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
         // The base attach runs only after both services have been resolved.
         base.PostAttach();
      }

      /// <summary>
      /// Pre detach
      /// </summary>
      protected override void PreDetach()
      {
         // Releases the OPC UA service reference before the base detach runs.
         m_OpcUaService = null;
         base.PreDetach();
      }

      #region ICommandTarget Members ///////////////////////////////////

      /// <summary>
      /// Responsibility is purely a match on the command ID, see GetIsResponsible; no command
      /// object or argument is inspected.
      /// </summary>
      bool ICommandTarget.IsResponsible(ICommand command)
      {
         return GetIsResponsible(command);
      }

      bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
      {
         // For IDs this target doesn't own it returns false and leaves updateUi untouched.
         if (!GetIsResponsible(command))
         {
            return (false);
         }

         // Enabled follows GetIsEnabled, so only the add-list and paste commands can ever appear
         // disabled; every other owned command is always enabled.
         updateUi.Enabled = GetIsEnabled(command);
         return (true);
      }

      /// <summary>
      /// Execute the command 
      /// <param name="command"></param>
      /// </summary>
      CommandResult ICommandTarget.Execute(ICommand command)
      {
         // Starts as DidNothing, which is what the caller gets if no case below matches.
         CommandResult result = new CommandResult(CommandReturnCodes.DidNothing);
         
         // Responsibility and enablement are checked again here. A command executed while
         // disabled, for example an add-list command on a read-only target, therefore does nothing
         // instead of running.
         if (!GetIsResponsible(command) || !GetIsEnabled(command))
         {
            return (new CommandResult(CommandReturnCodes.DidNothing));
         }

         // Each case hands the whole command to one handler. Handlers either throw
         // ArgumentNullException for missing command objects or return an error result, which
         // Execute passes through unchanged.
         switch (command.CommandID)
         {
            // The common command carries its work as a delegate argument rather than as a fixed
            // operation.
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonCommand":
               result = ExecuteCommonCommand(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddServerInterfaceFile":
               result = AddServerInterfaceFile(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterfaceFile":
               result = ExportServerInterfaceFile(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterfaceFile":
               result = ImportServerInterfaceFile(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveServerInterfaceList":
               result = SaveServerInterfaceFile(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveClientInterfaceList":
               result = SaveClientInterfaceList(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlClientInterface":
               result = SaveXmlClientInterface(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerInterface":
               result = SaveXmlServerInterface(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerExtensions":
               result = SaveXmlServerExtensions(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SetServerInterfaceRuntimeEnabled":
               result = SetServerInterfaceRuntimeEnabled(command);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientConfiguration":
               result = ExecuteAddNewClientConfiguration(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration":
               result = ExecuteAddNewServerConfiguration(command);
               break;

            // The three add-list IDs share one handler, which switches on the ID again to choose
            // read, write or method list creation.
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList":
               result = ExecuteAddNewClientList(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.DeleteClientList":
               result = ExecuteDeleteClientList(command);
               break;

            // Each paste variant has its own handler, but all of them use the same clipboard
            // reading and deleted-object check.
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ServerInterfacePaste":
               result = ExecuteServerInterfacePaste(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ClientInterfacePaste":
               result = ExecuteClientInterfacePaste(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ReferenceNamespacePaste":
               result = ExecuteReferenceNamespacePaste(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.WelratorInterface.AdjustLocalData":
               result = WelratorInterfaceAdjustLocalDataMapping(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveWelratorInterfaceList":
               result = SaveWelratorInterfaceList(command);
               break;

            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.LoadWelratorInterfaceList":
               result = LoadWelratorInterfaceList(command);
               break;
         }

         return (result);
      }

      #endregion //////////////////////////////////////////////////////
      #region ICommandTargetMembers2 ////////////////////////////////////

      /// <summary>
      /// Every command uses the framework's normal undo behaviour.
      /// </summary>
      TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
      {
         return (TargetUndoBehavior.Normal);
      }

      /// <summary>
      /// No macro text is produced for any command.
      /// </summary>
      string ICommandTarget.CreateMacro(ICommand command)
      {
         return (null);
      }

      void ICommandTarget.GetDescription(ICommand command,
                                         out MultiLanguageString simpleDescription,
                                         out MultiLanguageString detailedDescription,
                                         out MultiLanguageString tooltipText)
      {
         // simple description is built from the last part of the command id string
         string commandDescription = command.CommandID;
         // Takes everything after the last dot: for "…CommandHandling.SaveXmlServerInterface",
         // startIndex points past the final '.', giving "SaveXmlServerInterface". An ID without
         // dots gives LastIndexOf -1, so startIndex is 0 and the whole ID is used.
         var startIndex = commandDescription.LastIndexOf('.') + 1;
         var shortCommandDescription = commandDescription.Substring(startIndex);

         // The resource key becomes "Undo_" plus that short name, e.g.
         // "Undo_SaveXmlServerInterface", resolved against the BLCommands resources. The same text
         // also serves as the detailed description and the tooltip.
         simpleDescription = new MultiLanguageString(
                 "Undo_" + shortCommandDescription,
                 typeof(BLCommands));
         tooltipText = detailedDescription = simpleDescription;
      }

      #endregion //////////////////////////////////////////////////////
      #region Private Methods /////////////////////////////////////////

      /// <summary>
      /// Runs whatever delegate the caller put under the "Action" argument, inside this command's
      /// execution. A missing or non-Action argument is simply skipped, and the result is still Ok.
      /// </summary>
      private CommandResult ExecuteCommonCommand(ICommand command)
      {
         (command.Arguments["Action"] as Action)?.Invoke();
         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Must list exactly the IDs handled in Execute's switch. An ID that is added there but not
      /// here is never executed, because Execute rejects it first.
      /// </summary>
      private bool GetIsResponsible(ICommand command)
      {
         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonCommand":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddServerInterfaceFile":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterfaceFile":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterfaceFile":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveServerInterfaceList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveClientInterfaceList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlClientInterface":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerInterface":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerExtensions":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SetServerInterfaceRuntimeEnabled":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientConfiguration":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.DeleteClientList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ServerInterfacePaste":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ClientInterfacePaste":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ReferenceNamespacePaste":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.WelratorInterface.AdjustLocalData":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveWelratorInterfaceList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.LoadWelratorInterfaceList":
               return (true);
         }

         return (false);
      }

      /// <summary>
      /// Only the add-list and paste commands have conditions. Any other ID, including ones this
      /// target doesn't own, yields true.
      /// </summary>
      private bool GetIsEnabled(ICommand command)
      {
         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList":
               // Adding a list is blocked when the target is read-only, or, for a client
               // configuration, when its configuration or storage data block is read-only.
               return !IsReadOnly(command);
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ReferenceNamespacePaste":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ServerInterfacePaste":
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ClientInterfacePaste":
               {
                  // Paste is blocked if the destination is read-only or if any selected clipboard
                  // object is deleted or being deleted. The read-only check comes first, so the
                  // clipboard is read only for a writable destination.
                  if (IsReadOnly(command))
                  {
                     return false;
                  }
                  if (IsDeleted(command))
                  {
                     return false; 
                  }
                  return true;
               }
            default:
               return true;
         }
      }

      private bool IsReadOnly(ICommand command)
      {
         // The first command object is the target. If it isn't an ICoreObject the value is null,
         // each of the three checks below returns false, and the command counts as writable.
         ICoreObject coreObject = command.CommandObjects[0] as ICoreObject;
         return IsTargetReadOnly(coreObject) || IsConfigDbReadOnly(coreObject) || IsStorageDbReadOnly(coreObject);
      }

      private bool IsTargetReadOnly(ICoreObject coreObject)
      {
         // Comparing with true turns a missing object, target or flag into false rather than null.
         return coreObject?.GetTarget()?.IsReadOnly == true;
      }

      private bool IsConfigDbReadOnly(ICoreObject coreObject)
      {
         ICoreObject dbObject = null;

         // Only a client configuration carries the data block references. For any other object
         // dbObject stays null and the result is false.
         if (coreObject != null && coreObject.IsTypeOf(typeof(OpcUaClientConfigurationData)))
         {
            var expandoSet = coreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            // The block is referenced by a GUID string stored in the generic expando attribute
            // "ConfigDbGuid". A missing or empty value looks up Guid.Empty, and a string that
            // isn't a valid GUID makes the Guid constructor throw FormatException.
            string id = expandoSet?.GetAttribute("ConfigDbGuid") as string;
            dbObject = m_ObjectFrameNavigationService?.LookupCoreObject(string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id));
         }

         if (coreObject != null && coreObject.IsTypeOf(typeof(OpcUaClientConfigurationData)))
         {
            var expandoSet = coreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            string id = expandoSet?.GetAttribute("ConfigDbGuid") as string;
            dbObject = m_ObjectFrameNavigationService?.LookupCoreObject(string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id));
         }

         // The read-only flag comes from the GetIECPLObject view of the resolved object. An
         // unresolved object, or one without that view, counts as writable.
         return dbObject?.GetIECPLObject()?.IsReadOnly == true;
      }

      private bool IsStorageDbReadOnly(ICoreObject coreObject)
      {
         ICoreObject dbObject = null;

         // Same lookup as in IsConfigDbReadOnly, but through the "StorageDbGuid" attribute.
         if (coreObject != null && coreObject.IsTypeOf(typeof(OpcUaClientConfigurationData)))
         {
            var expandoSet = coreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            string id = expandoSet?.GetAttribute("StorageDbGuid") as string;
            dbObject = m_ObjectFrameNavigationService?.LookupCoreObject(string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id));
         }

         return dbObject?.GetIECPLObject()?.IsReadOnly == true;
      }

      private bool IsDeleted(ICommand command)
      {
         // Reads the current clipboard selection every time enablement is queried.
         var clipboardObjects = GetClipboardObjects(command, WorkingContext);
         return IsDeleted(clipboardObjects);
      }

      private bool IsDeleted(List<ICoreObject> clipboardObjects)
      {
         // A null or empty clipboard counts as not deleted, so paste stays enabled; the paste
         // handlers then find nothing to copy and return Ok.
         if (clipboardObjects == null || clipboardObjects.Count == 0)
         {
            return false;
         }

         foreach (var obj in clipboardObjects)
         {
            // A single deleted or deleting object is enough to block the whole paste.
            if (obj.IsDeleted || obj.IsDeleting)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Overload used by AddServerInterfaceFile: creates a server configuration under coreObject
      /// named serverName, with no subtype, description, author or version.
      /// </summary>
      private CommandResult ExecuteAddNewServerConfiguration(ICoreObject coreObject, string serverName)
      {
         // Both a parent and a non-empty name are required; otherwise nothing is created and
         // InternalError is returned.
         if (coreObject == null || string.IsNullOrEmpty(serverName))
         {
            return new CommandResult(CommandReturnCodes.InternalError);
         }

         // A missing factory and a factory returning null both end in the failure branch below.
         var result = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>()?
                                    .CreateOpcUaServerConfigurationData(
                                       coreObject, 
                                       serverName, 
                                       null, 
                                       null, 
                                       null, 
                                       null);

         if (result == null)
         {
            FeedbackDisplayer displayer = new FeedbackDisplayer(WorkingContext);
            // A null result is reported with the maximum-count message, both through the feedback
            // displayer and as a UserException in the returned result.
            displayer.LogMessage("FailedToCreateServerInterface_MaxLimitExceeded", null, DisplayStrategy.Both);
            return new CommandResult(CommandReturnCodes.TargetError, null, new UserException("Welrator.OpcUa.Feedback", "FailedToCreateServerInterface_MaxLimitExceeded"));
         }

         // On success the new configuration object is the ReturnValue, which
         // AddServerInterfaceFile reads back.
         return new CommandResult(CommandReturnCodes.Ok, result);
      }

      private bool ValidateNodeSet(Stream nodeStream, string fileName)
      {
         // A fresh parser is created per call, so nothing is kept between validations.
         var parser = UaXmlParserFactory.Create(null);
         // The DeleteNullChar flag asks the parser to drop null characters while parsing.
         if (!parser.ParseStream(nodeStream, string.Empty, UaXmlParserOptions.ParseFlags.DeleteNullChar))
         {
            // The error box is shown only when an engineering state exists and its mode is not
            // active. With an active mode, or with no state at all, the comparison is false and
            // the failure shows nothing; only the false return reports it.
            if (EngineeringState?.ModeActive == false)
            {
               DisplayError.ShowMessageBox(new FeedbackDisplayer(WorkingContext), parser.UaNodeSet.ErrorInfo, fileName, null);
            }

            return false;
         }
         // Completing the parse and setting the display locale happen only on success. The node
         // set itself is not returned, so the method acts purely as a syntax check.
         parser.ParseStreamsCompleted();
         parser.UaNodeSet.DisplayLocale = CultureInfo.CurrentUICulture.TextInfo.CultureName;
         // Rewinds the caller's stream so that it can be read again from the start.
         nodeStream.Position = 0;

         return true;
      }

      /// <summary>
      /// Validates an XML node set file, creates a new server configuration named after
      /// XMLFileName, and stores the file's content as that configuration's XML interface.
      /// </summary>
      private CommandResult AddServerInterfaceFile(ICommand command)
      {
         // A missing or wrongly typed first command object throws instead of returning an error
         // result.
         if (!(command.CommandObjects[0] is ICoreObject))
         {
            throw new ArgumentNullException("coreObject");
         }

         // XMLFileName becomes the interface name; XMLFilePath is the file that is actually read.
         string xmlName = command.Arguments["XMLFileName"] as string;
         string fileName = command.Arguments["XMLFilePath"] as string;

         // File.Exists returns false for a null or empty path, so those cases also take the
         // error-box branch below.
         if (File.Exists(fileName))
         {
            using (FileStream fileStream = File.OpenRead(fileName))
            {
               // We have to make a syntax check 
               if (ValidateNodeSet(fileStream, fileName))
               {
                  // Rewound once more before the content is stored, even though ValidateNodeSet
                  // already reset the position.
                  fileStream.Position = 0;

                  // The configuration is created only after validation passes, so an invalid file
                  // leaves no empty interface behind.
                  CommandResult result = ExecuteAddNewServerConfiguration(command.CommandObjects[0] as ICoreObject, xmlName);
                  if (result.ReturnCode == CommandReturnCodes.Ok)
                  {
                     var coreObject = result.ReturnValue as ICoreObject;
                     // The adapter is bound to the new object through its Id string.
                     var serverAdapter = new ServerConfigurationObjectAdapter(m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>(),
                                                                              m_OpcUaService.ServiceFactory.GetService<ICommandHelper>(),
                                                                              coreObject?.Id.ToString(),
                                                                              m_OpcUaService.ServiceFactory.GetService<MultiUserHelper>());
                      // The stored interface is the file content unchanged; the parse above only
                      // checked it.
                      serverAdapter.SetXmlInterfaceWithoutCommand(fileStream);
                      return new CommandResult(CommandReturnCodes.Ok);
                  }
               }
            }
         }
         else
         {
            // A missing file is shown as a "file content does not exist" node set error, together
            // with the path.
            DisplayError.ShowMessageBox(new FeedbackDisplayer(WorkingContext),
                                        new UaNodeSet.ErrorInformation { Type = UaNodeSet.ErrorInformation.ErrorType.FileContentNotExists },
                                        fileName,
                                        null);
         }

         // Reached for a missing file, a failed validation or a failed creation; all three give
         // InternalError.
         return new CommandResult(CommandReturnCodes.InternalError);
      }

      /// <summary>
      /// Writes the stored XML interface of the server configuration to XMLFilePath, passing it
      /// through a transformation built from the configuration's XML extensions.
      /// </summary>
      private CommandResult ExportServerInterfaceFile(ICommand command)
      {
         var coreObject = command.CommandObjects[0] as ICoreObject;
         if (coreObject == null)
         {
            throw new ArgumentNullException("coreObject");
         }

         string fileName = command.Arguments["XMLFilePath"] as string;
         var serverAdapter = new ServerConfigurationObjectAdapter(m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>(),
                                                                  m_OpcUaService.ServiceFactory.GetService<ICommandHelper>(),
                                                                  coreObject.Id.ToString(),
                                                                  m_OpcUaService.ServiceFactory.GetService<MultiUserHelper>());
         // The extensions are read first; they parametrize the transformation created inside the
         // write block.
         IReadOnlyList<IWelratorExtensionInformation> extensionList = serverAdapter.GetXmlExtensions();

         using (Stream destFile = serverAdapter.GetXmlInterface())
         {
            // A null interface stream and a null or empty path both give the "EmptyInterface"
            // error, and no file is created.
            if (destFile != null && !string.IsNullOrEmpty(fileName))
            {
               try
               {
                  // FileMode.Create overwrites an existing file. The file is opened before the
                  // transform, so an unwritable path fails before any XML is read.
                  using (FileStream fileStream = File.Open(fileName, FileMode.Create))
                  {
                     using (XmlReader reader = Siemens.Automation.Basics.Xml.SecureXmlReader.Create(destFile))
                     {
                        var transform = XmlExtensionTransformationFactory.Create(extensionList);
                        // Output is indented UTF-8 without a byte order mark, which is what the
                        // false argument to UTF8Encoding selects.
                        using (XmlWriter writer = XmlWriter.Create(fileStream,
                                                                   new XmlWriterSettings
                                                                   {
                                                                      Indent = true,
                                                                      Encoding = new UTF8Encoding(false)
                                                                   }))
                        {
                           // The transform copies the reader to the writer; disposing the writer
                           // at the end of this block flushes the output into the file.
                           transform.Transform(reader, writer);
                        }
                     }
                  }
               }
               catch (IOException exception)
               {
                  // File system errors are caught and returned with their message as the exception
                  // text. Other exception types propagate to the caller.
                  return new CommandResult(CommandReturnCodes.TargetError, exception,
                     new OpcUaBusinessLogicException("BlankMessage", (MultilingualText)exception.Message));
               }
               catch (UnauthorizedAccessException exception)
               {
                  return new CommandResult(CommandReturnCodes.TargetError, exception,
                     new OpcUaBusinessLogicException("BlankMessage", (MultilingualText)exception.Message));
               }
            }
            else
            {
               return new CommandResult(CommandReturnCodes.TargetError, null,
                  new OpcUaBusinessLogicException("EmptyInterface"));
            }
         }

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Converts the edited interface list back into an XML node set and stores it on the server
      /// configuration the handler belongs to, together with the extensions produced during the
      /// conversion.
      /// </summary>
      private CommandResult SaveWelratorInterfaceList(ICommand command)
      {
         ICoreObject coreObject = command.CommandObjects[0] as ICoreObject;
         if (coreObject == null)
         {
            throw new ArgumentNullException("coreObject");
         }

         // Index 1 carries the interface list handler. Its CoreObjectId, not the first command
         // object, selects which configuration is written.
         IInterfaceListHandler handler = command.CommandObjects[1] as IInterfaceListHandler;
         if (handler == null)
         {
            throw new ArgumentNullException("handler");
         }

         try
         {
            IServiceFactory factory = m_OpcUaService.ServiceFactory;
            var serverAdapter = new ServerConfigurationObjectAdapter(factory.GetService<IObjectFrameNavigationService>(), 
                                                                     factory.GetService<ICommandHelper>(),
                                                                     handler.CoreObjectId,
                                                                     factory.GetService<MultiUserHelper>(),
                                                                     factory.GetService<IListNodeFactoryService>());

            // The reader is used only to obtain the configuration's current culture UI info, which
            // is passed to the converter.
            var xmlParser = new ServerConfigurationReader(m_OpcUaService, handler.CoreObjectId);
            bool offlineWithReferenceCopy = EngineeringState?.ModeActive == true;

            using (MemoryStream newStream = new MemoryStream())
            {
               UaDataSimaticNodeListConverter converter = new UaDataSimaticNodeListConverter();
               // The first command object's name is given to the converter for the node set. A
               // false return aborts with InvalidParameter before anything is stored.
               if (!converter.ConvertToXmlNodeSet(handler,
                                                  coreObject.GetName(),
                                                  newStream,
                                                  xmlParser?.GetCultureUiInfo()))
               {
                  return new CommandResult(CommandReturnCodes.InvalidParameter);
               }

               // Rewinds the freshly written memory stream so the adapter reads the converted XML
               // from its first byte.
               newStream.Seek(0, SeekOrigin.Begin);
               serverAdapter.SetXmlInterfaceWithoutCommand(newStream);
               // The extensions are stored after the interface and come from the same converter
               // run.
               serverAdapter.SetXmlExtensionsWithoutCommand(converter.ExtensionList);
            }
         }
         catch (RecoverableException exception)
         {
            // A RecoverableException from the adapter, the reader or the converter becomes
            // InvalidParameter carrying the exception.
            return new CommandResult(CommandReturnCodes.InvalidParameter, null, exception);
         }

         return new CommandResult(CommandReturnCodes.Ok, null);
      }

      
      /// <summary>
      /// Requires a core object at index 0 and an interface list handler at index 1, throwing
      /// ArgumentNullException otherwise, and then returns Ok. A RecoverableException is mapped to
      /// InvalidParameter.
      /// </summary>
      private CommandResult LoadWelratorInterfaceList(ICommand command)
      {
         if (!(command.CommandObjects[0] is ICoreObject))
         {
            throw new ArgumentNullException("coreObject");
         }

         if (!(command.CommandObjects[1] is IInterfaceListHandler))
         {
            throw new ArgumentNullException("handler");
         }

         try
         {
            IServiceFactory factory = m_OpcUaService.ServiceFactory;
            bool offlineWithReferenceCopy = EngineeringState?.ModeActive == true;
         }
         catch (RecoverableException exception)
         {
            return new CommandResult(CommandReturnCodes.InvalidParameter, null, exception);
         }

         return new CommandResult(CommandReturnCodes.Ok, null);
      }

      /// <summary>
      /// Uses the same argument checks as the save path: a core object at index 0 and an interface
      /// list handler at index 1, otherwise ArgumentNullException. It then builds an adapter for
      /// the handler's configuration and returns Ok.
      /// </summary>
      private CommandResult SaveServerInterfaceFile(ICommand command)
      {
         if (!(command.CommandObjects[0] is ICoreObject))
         {
            throw new ArgumentNullException("coreObject");
         }

         IInterfaceListHandler handler = command.CommandObjects[1] as IInterfaceListHandler;
         if (handler == null)
         {
            throw new ArgumentNullException("handler");
         }

         try
         {
            IServiceFactory factory = m_OpcUaService.ServiceFactory;
            new ServerConfigurationObjectAdapter(factory.GetService<IObjectFrameNavigationService>(), 
                                                 factory.GetService<ICommandHelper>(),
                                                 handler.CoreObjectId,
                                                 factory.GetService<MultiUserHelper>(),
                                                 factory.GetService<IListNodeFactoryService>());
            bool offlineWithReferenceCopy = EngineeringState?.ModeActive == true;
         }
         catch (RecoverableException exception)
         {
            return new CommandResult(CommandReturnCodes.InvalidParameter, null, exception);
         }

         return new CommandResult(CommandReturnCodes.Ok, null);
      }

      /// <summary>
      /// Imports a node set file into an existing server configuration through the adapter.
      /// </summary>
      private CommandResult ImportServerInterfaceFile(ICommand command)
      {
         var coreObject = command.CommandObjects[0] as ICoreObject;
         if (coreObject == null)
         {
            throw new ArgumentNullException("coreObject");
         }

         string fileName = command.Arguments["XMLFilePath"] as string;

         // A missing path gives InternalError with "InvalidPathProvided", carrying the path text.
         if (File.Exists(fileName))
         {
            try
            {
               IServiceFactory factory = m_OpcUaService.ServiceFactory;
               var serverAdapter = new ServerConfigurationObjectAdapter(factory.GetService<IObjectFrameNavigationService>(), 
                                                                        factory.GetService<ICommandHelper>(),
                                                                        coreObject.Id.ToString(),
                                                                        factory.GetService<MultiUserHelper>(),
                                                                        factory.GetService<IListNodeFactoryService>());
               // With an active engineering mode the import is asked to create a new object;
               // without a state the flag is false.
               bool createNewObject = EngineeringState?.ModeActive ?? false;
               // Import reports problems as a returned RecoverableException, which is mapped to
               // InternalError. It may also throw one, which the catch below maps to
               // InvalidParameter.
               RecoverableException error = serverAdapter.Import(fileName, createNewObject);
               if (error != null)
               {
                  return new CommandResult(CommandReturnCodes.InternalError, null, error);
               }
            }
            catch (RecoverableException exception)
            {
               return new CommandResult(CommandReturnCodes.InvalidParameter, null, exception);
            }
         }
         else
         {
            return new CommandResult(CommandReturnCodes.InternalError, null,
               new OpcUaBusinessLogicException("InvalidPathProvided",
                  MultilingualTextFactory.CreateStringBased(fileName)));
         }

         return new CommandResult(CommandReturnCodes.Ok, null);
      }

      /// <summary>
      /// Sets the runtime-enabled flag of a server configuration from the string argument
      /// StrRuntimeEnabledFlag.
      /// </summary>
      private CommandResult SetServerInterfaceRuntimeEnabled(ICommand command)
      {
         var coreObject = command.CommandObjects[0] as ICoreObject;
         if (coreObject == null)
         {
            throw new ArgumentNullException("coreObject");
         }

         // bool.TryParse accepts "true" and "false" case-insensitively. A missing, non-string or
         // unparsable value leaves runtimeEnabled false, and false is then written.
         var flagParsed = bool.TryParse(command.Arguments["StrRuntimeEnabledFlag"] as string, out bool runtimeEnabled);
         var serverAdapter = new ServerConfigurationObjectAdapter(m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>(),
                                                                  m_OpcUaService.ServiceFactory.GetService<ICommandHelper>(),
                                                                  coreObject.Id.ToString(), 
                                                                  m_OpcUaService.ServiceFactory.GetService<MultiUserHelper>());
         // The flag is written for the configuration whose Id the adapter was given.
         serverAdapter.SetRuntimeEnabledFlagWithoutCommand(runtimeEnabled);
         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Stores a client interface list through a caller-supplied adapter and, for method lists,
      /// also updates the linked UDTs.
      /// </summary>
      private CommandResult SaveClientInterfaceList(ICommand command)
      {
         var adapter = command.Arguments["IConfigurationObjectAdapter"] as IConfigurationObjectAdapter;
         var interfaceList = command.Arguments["IClientInterfaceList"] as IInterfaceListHandler;

         // Missing or wrongly typed arguments give InternalError, and nothing is stored.
         if (adapter == null || interfaceList == null)
         {
            return new CommandResult(CommandReturnCodes.InternalError);
         }

         // The nodes are stored first; the UDT update below runs only afterwards.
         adapter.SetNodesWithoutCommand(interfaceList);

         var listService = m_OpcUaService.ServiceFactory.GetService<IClientInterfaceListHandlerService>();
         // The list type comes back as a string and is compared with the name of the Method enum
         // member, "Method".
         bool isMethod = listService.GetClientInterfaceListTypeById(interfaceList.Id) == ClientInterfaceListTypes.Types.Method.ToString();


         if (isMethod)
         {
            // DataNode and OldName are optional arguments and are passed through as null when
            // missing. The update is sent as a method-rename notification.
            UpdateExistingUdts(adapter.ConfigurationCoreObjectId,
                               interfaceList, 
                               command.Arguments["DataNode"] as IDataNode, 
                               command.Arguments["OldName"] as string);
         }

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Forwards four string arguments to a LocalDataMappingService; any missing or non-string
      /// argument is passed on as null.
      /// </summary>
      private CommandResult WelratorInterfaceAdjustLocalDataMapping(ICommand command)
      {
         var configurationObjectId = command.Arguments["ConfigurationObjectId"] as string;
         var deviceCoreObjectId = command.Arguments["CoreObjectId"] as string;
         var deviceCoreObjectName = command.Arguments["CoreObjectName"] as string;
         var oldDeviceBlockName = command.Arguments["OldBlockName"] as string;

         // The configuration id is used both to create the service and as the last argument of the
         // adjust call.
         var mappingService = new LocalDataMappingService(configurationObjectId, m_OpcUaService);
         mappingService.AdjustLocalDataMappingForDatablocks(deviceCoreObjectName, oldDeviceBlockName, deviceCoreObjectId, configurationObjectId);

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Stores a caller-supplied stream as the client XML interface of the given adapter; both
      /// arguments are required.
      /// </summary>
      private CommandResult SaveXmlClientInterface(ICommand command)
      {
         var adapter = command.Arguments["IConfigurationObjectAdapter"] as IConfigurationObjectAdapter;
         var stream = command.Arguments["Stream"] as Stream;

         if (adapter == null || stream == null)
         {
            return new CommandResult(CommandReturnCodes.InternalError);
         }

         adapter.SetXmlClientInterfaceWithoutCommand(stream);

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Stores a server XML interface and its extension list through the caller's adapter.
      /// </summary>
      private CommandResult SaveXmlServerInterface(ICommand command)
      {
         var adapter = command.Arguments["IServerConfigurationObjectAdapter"] as IServerConfigurationObjectAdapter;
         var stream = command.Arguments["Stream"] as Stream;

         if (adapter == null || stream == null)
         {
            return new CommandResult(CommandReturnCodes.InternalError);
         }

         adapter.SetXmlInterfaceWithoutCommand(stream);

         // Unlike in SaveXmlServerExtensions, the extension list is optional here: a missing or
         // mistyped list is replaced by an empty list, which is still written.
         IReadOnlyList<IWelratorExtensionInformation> extensions = command.Arguments["IExtensionInformationList"] as IReadOnlyList<IWelratorExtensionInformation> ?? new List<IWelratorExtensionInformation>();
         adapter.SetXmlExtensionsWithoutCommand(extensions);

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Stores only the extension list; here both the adapter and the list are required.
      /// </summary>
      private CommandResult SaveXmlServerExtensions(ICommand command)
      {
         var adapter = command.Arguments["IServerConfigurationObjectAdapter"] as IServerConfigurationObjectAdapter;
         var extensions = command.Arguments["IExtensionInformationList"] as IReadOnlyList<IWelratorExtensionInformation>;

         if (adapter == null || extensions == null)
         {
            return new CommandResult(CommandReturnCodes.InternalError);
         }

         adapter.SetXmlExtensionsWithoutCommand(extensions);

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Creates a new client configuration with the default client interface name, then creates
      /// its configuration and storage data blocks.
      /// </summary>
      private CommandResult ExecuteAddNewClientConfiguration(ICommand addNewcommand)
      {
         var configurationParent = addNewcommand.CommandObjects[0] as ICoreObject;
         var commandHelper = m_OpcUaService.ServiceFactory.GetService<ICommandHelper>();
         // The command helper is fetched only for this check. Without it, or without a parent, the
         // command does nothing.
         if (configurationParent == null || commandHelper == null)
         {
            return new CommandResult(CommandReturnCodes.DidNothing);
         }

         // A null factory and a null creation result both take the maximum-limit branch.
         var configuration = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>()?.CreateOpcUaClientConfigurationData(configurationParent, BLCommands.OpcUa_ClientInterfaceName);

         if (configuration == null)
         {
            FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
            feedbackDisplayer.DisplayInfoMessage(FeedbackMessageCodes.FailedToCreateClientInterfaceMaxLimitExceeded);
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         IOpcUaBlockService opcUaBlockService = m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>();
         // The configuration block is created first and the storage block second, both for the new
         // configuration.
         opcUaBlockService.CreateNewOpcUaConfigurationDataBlock(configuration);
         opcUaBlockService.CreateNewOpcUaStorageDataBlock(configuration);

         // The new configuration is handed back as ReturnValue.
         return new CommandResult(CommandReturnCodes.Ok) { ReturnValue = configuration };
      }

      /// <summary>
      /// Creates a server configuration from the command's optional Subtype, Author, Comment,
      /// Version and ServerInterfaceName arguments.
      /// </summary>
      private CommandResult ExecuteAddNewServerConfiguration(ICommand command)
      {
         var configurationParent = command.CommandObjects[0] as ICoreObject;
         if (configurationParent == null)
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         // Arguments?. guards a null argument collection, and ?.ToString() turns each missing
         // value into null. Non-string values are converted with ToString.
         string subType = command.Arguments?["Subtype"]?.ToString();
         string ameConfigShortCompanyName = command.Arguments?["Author"]?.ToString();
         string guiConfigDescription = command.Arguments?["Comment"]?.ToString();
         string ameConfigVersion = command.Arguments?["Version"]?.ToString();
         var serverName = command.Arguments?["ServerInterfaceName"]?.ToString();

         // Default name used when no ServerInterfaceName is given.
         string interfaceName = BLCommands.OpcUa_ServerInterfaceName;
         if (serverName != null)
         {
            // 128 characters is the upper bound: a 128-character name is accepted, while a
            // 129-character one is rejected with InvalidParameter before any object is created. An
            // empty string is not rejected here and is passed on as the name.
            if (serverName.Length > 128)
            {
               return new CommandResult(CommandReturnCodes.InvalidParameter, null,
                                         new UserException("Welrator.OpcUa.Feedback", 
                                                           "ServerInterface_Input_must_not_exceed_128_characters",
                                                           MultilingualTextFactory.CreateStringBased(interfaceName)));
            }
            interfaceName = serverName;
         }

         ICoreObject result = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>()?
                                          .CreateOpcUaServerConfigurationData(configurationParent,
                                                                              interfaceName,
                                                                              subType,
                                                                              guiConfigDescription,
                                                                              ameConfigShortCompanyName,
                                                                              ameConfigVersion);
         if (result == null)
         {
            // The feedback is shown only when an engineering state exists and its mode is
            // inactive. The UserException is returned in both cases.
            if (EngineeringState?.ModeActive == false)
            {
               FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
               feedbackDisplayer.LogMessage("FailedToCreateServerInterface_MaxLimitExceeded", null, DisplayStrategy.Both);
            }

            return new CommandResult(CommandReturnCodes.TargetError, null,
               new UserException("Welrator.OpcUa.Feedback", "FailedToCreateServerInterface_MaxLimitExceeded"));
         }

         // In an active engineering mode the created object must carry exactly the requested name,
         // compared ordinally. If "Server_1" is requested and the object ends up with any other
         // name, InterfaceAlreadyExists is returned instead of the object.
         if (EngineeringState?.ModeActive == true && !string.Equals(result.GetName(), interfaceName))
         {
            return new CommandResult(CommandReturnCodes.InvalidParameter, null,
                                      new UserException("Welrator.OpcUa.Feedback",
                                                        "InterfaceAlreadyExists",
                                                        MultilingualTextFactory.CreateStringBased(interfaceName)));
         }

         return new CommandResult(CommandReturnCodes.Ok, result);
      }

      /// <summary>
      /// Creates a read, write or method list with its default name under the first command object,
      /// then registers it in the configuration data block.
      /// </summary>
      private CommandResult ExecuteAddNewClientList(ICommand command)
      {
         var configurationParent = command.CommandObjects[0] as ICoreObject;
         if (configurationParent == null)
         {
            return new CommandResult(CommandReturnCodes.DidNothing);
         }
                                          
         ICoreObject result = null;
         
         // Holds the core object factory. If it is null, no list is created and the failure branch
         // runs.
         var serviceFactory = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>();
         switch (command.CommandID)
         {
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList":
               result = serviceFactory?.CreateOpcUaClientReadListData(configurationParent, BLCommands.OpcUa_ReadListName);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList":
               result = serviceFactory?.CreateOpcUaClientWriteListData(configurationParent, BLCommands.OpcUa_WriteListName);
               break;
            case "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList":
               result = serviceFactory?.CreateOpcUaClientMethodListData(configurationParent, BLCommands.OpcUa_MethodListName);
               break;
         }

         // A null creation result is reported in a dialog as the node-list maximum being exceeded.
         if (result == null)
         {
            FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
            feedbackDisplayer.LogMessage("FailedToCreateNodeList_MaxLimitExceeded", null, DisplayStrategy.Dialog);
            return new CommandResult(CommandReturnCodes.TargetError, null);
         }

         try
         {
            // Adding the list to the data block can throw MaxStructsExceededException; other
            // exceptions propagate.
            m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>().AddClientListToConfigurationDataBlock(result);
         }
         catch (MaxStructsExceededException)
         {
             // Rolls back by destroying the list that was just created, so no list remains without
             // its structure in the data block; a dialog and TargetError follow.
             ExecuteDeleteClientList(result);
             FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
             feedbackDisplayer.LogMessage("ClientInterface_MsgNoOfStructsExceedsLimit", null, DisplayStrategy.Dialog);
            return new CommandResult(CommandReturnCodes.TargetError, null);
         }
         
         return new CommandResult(result == null ? CommandReturnCodes.DidNothing : CommandReturnCodes.Ok, result);
      }

      /// <summary>
      /// Deletes the client list identified by the CoreObjectId argument.
      /// </summary>
      private CommandResult ExecuteDeleteClientList(ICommand command)
      {
         // An id that cannot be resolved, whether from a missing, non-string or unknown argument,
         // ends in DidNothing.
         var targetCoreObjectId = command.Arguments != null ? command.Arguments["CoreObjectId"] as string : string.Empty;
         var targetCoreObject = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()
            .LookupCoreObject(targetCoreObjectId);
         if (targetCoreObject == null)
         {
            return new CommandResult(CommandReturnCodes.DidNothing);
         }

         ExecuteDeleteClientList(targetCoreObject);
         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Shared by the delete command and by the rollback in ExecuteAddNewClientList.
      /// </summary>
      private void ExecuteDeleteClientList(ICoreObject listData)
      {
         // The configuration object is taken as the list's grandparent, so listData must still sit
         // two levels below its configuration.
         var configData = listData.GetParent().GetParent();
         var service = m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>();
         // The configuration data block is marked dirty before the list is destroyed.
         service.SetConfigurationDataBlockAsDirty(configData);

         m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>()?.DestroyOpcUaClientListData(listData);
      }

      /// <summary>
      /// Collects the selected clipboard objects that are core objects. It returns an empty list,
      /// never null, when nothing qualifies.
      /// </summary>
      private List<ICoreObject> GetClipboardObjects(ICommand command, IWorkingContext workingContext)
      {
         var clipboardObjectsList = new List<ICoreObject>();

         // In a view context the clipboard is read through the sibling business-logic context,
         // when there is one.
         if (workingContext.IsViewContext && workingContext.SiblingInBusinessLogicContext != null)
         {
            workingContext = workingContext.SiblingInBusinessLogicContext;
         }

         using (var destUtil = ClipboardUtility.CreateDestinationSiteUtility(workingContext))
         {
            // A FormatterCache passed in the command arguments takes precedence over the
            // destination utility's own cache.
            IFormatterCache cache = command.Arguments["FormatterCache"] as IFormatterCache
                                    ?? destUtil.FormatterCache;
            if (cache == null)
            {
               // Without a formatter cache nothing can be read, so the empty list is returned.
               return clipboardObjectsList;
            }
            // The independent formatter is fetched read-only from the cache. A cache without one
            // leaves formatter and readAccess null and the list empty.
            IIndependentFormatter formatter = cache.GetReadOnlyFormatter(
               typeof(IIndependentFormatter)) as IIndependentFormatter;
            IIndependentFormatterReadAccess readAccess = formatter?.GetVersionIndependentReadAccess();
            var clipboardTypes = readAccess?.ClipboardTypeDescriptors;
            // Objects are read only when the clipboard has type descriptors and the formatter
            // reports the clipboard as open. formatter is non-null here because readAccess was
            // obtained from it.
            if (clipboardTypes != null && clipboardTypes.Count > 0
               && formatter.State == IndependentFormatterStates.ClipboardOpen)
            {
               // Only the selected clipboard objects are requested.
               var objectList = readAccess.GetClipboardObjects(ClipboardObjectRoleFilter.MatchSelected);
               if (objectList != null && objectList.Count > 0)
               {
                  foreach (var item in objectList)
                  {
                     // Selected items whose real object is not a core object are skipped.
                     if (item.RealObject is ICoreObject)
                     {
                        clipboardObjectsList.Add((ICoreObject)item.RealObject);
                     }
                  }
               }
            }
         }

         return clipboardObjectsList;
      }

      /// <summary>
      /// Pastes server interfaces grouped by subtype. It checks each subtype's limit, then compares
      /// each copied group against companion specifications.
      /// </summary>
      private CommandResult ExecuteServerInterfacePaste(ICommand command)
      {
         var destinationCoreObject = command.CommandObjects[0] as ICoreObject;
         if (destinationCoreObject == null)
         {
            // The destination must be a core object.
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         List<ICoreObject> clipboardObjectsList = GetClipboardObjects(command, WorkingContext);

         // Any deleted clipboard object aborts the whole paste before anything is copied.
         if (IsDeleted(clipboardObjectsList))
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         if (clipboardObjectsList.Count > 0)
         {
            // Grouping by subtype lets each interface type be checked against its own maximum.
            var groups = clipboardObjectsList.GroupBy(x => x.GetSubType()).ToList();
            var errorList = new List<UaNodeSet.ErrorInformation>();

            //check if we can copy objects with different types
            foreach (var group in groups)
            {
               // Groups are processed in order. If a later group exceeds its limit, the command
               // returns InternalError, but the copies already made for earlier groups stay.
               if (MaxNumberOfNonReferenceInterfacesReached(destinationCoreObject, group.ToList()))
               {
                  var feedbackMessageCode = group.Key == "OpcUa.ServerConfiguration" ? FeedbackMessageCodes.FailedToCreateServerInterfaceMaxLimitExceeded : FeedbackMessageCodes.FailedToCreateServerInterfaceMaxLimitExceeded;
                  FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
                  feedbackDisplayer.DisplayInfoMessage(feedbackMessageCode);
                  return new CommandResult(CommandReturnCodes.InternalError);
               }

               // The group is copied under the destination first; TryPasteServerInterface may then
               // delete some of those copies and record why.
               TryPasteServerInterface(
                  destinationCoreObject,
                  destinationCoreObject.Context.CopyObjects(group.ToArray(), destinationCoreObject), ref errorList);
            }

            // Errors from all groups are collected and shown once, at the end.
            ShowServerInterfacePasteErrors(errorList);
         }

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Only the first collected error is shown, as a message box with the paste title; later
      /// entries are not displayed.
      /// </summary>
      private void ShowServerInterfacePasteErrors(IReadOnlyList<UaNodeSet.ErrorInformation> errorList)
      {
         if (errorList.Count > 0)
         {
            var feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
            if (errorList[0] != null)
            {
               DisplayError.ShowMessageBox(feedbackDisplayer, errorList[0], string.Empty,
                  s_ServerInterfacePasteTitleId);
            }
            else
            {
               // A null first entry falls back to the generic failed-to-paste message.
               var msgCode = FeedbackMessageCodes.FailedToPasteServerInterface;
               feedbackDisplayer.DisplayInfoMessage(msgCode);
            }
         }
      }

      /// <summary>
      /// Post-processes the copies of one pasted group.
      /// </summary>
      private void TryPasteServerInterface(ICoreObject dirObject,
                                           ICoreObject[] result,
                                           ref List<UaNodeSet.ErrorInformation> errorList)
      {
         // A null copy result means nothing was copied.
         if (result == null)
         {
            return;
         }

         CompanionSpecComparator comparator = new CompanionSpecComparator(m_OpcUaService);
         // The comparator decides which copied objects must be removed and may return error
         // information explaining why. Deletion happens only when ShouldBeRemoved returns true.
         if (comparator.ShouldBeRemoved(result.ToList(), out List<ICoreObject> toBeDeleted, out var errorInformation))
         {
            // Deletion runs in the destination's context, the same context that made the copies.
            dirObject.Context.DeleteObjects(toBeDeleted.ToArray());
            if (errorInformation != null)
            {
               errorList.Add(errorInformation);
            }
         }
      }

      /// <summary>
      /// Pastes clipboard objects under the parent of a virtual folder, or under the first command
      /// object itself, after a deleted-object check and a limit check.
      /// </summary>
      private CommandResult ExecuteReferenceNamespacePaste(ICommand command)
      {
         ICoreObject virtualFolderParentObject = null;
         // A virtual folder target is replaced by its model parent; a parent that is not a core
         // object ends in TargetError below.
         if (command.CommandObjects[0] is IVirtualFolder virtualFolder)
         {
            virtualFolderParentObject = virtualFolder.ModelParent as ICoreObject;
         }
         else
         {
            virtualFolderParentObject = command.CommandObjects[0] as ICoreObject;
         }

         // Reached when the first command object is neither a virtual folder with a core-object
         // parent nor a core object.
         if (virtualFolderParentObject == null)
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         List<ICoreObject> clipboardObjectsList = GetClipboardObjects(command, WorkingContext);

         if (IsDeleted(clipboardObjectsList))
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         if (clipboardObjectsList.Count > 0)
         {
            // Unlike the server paste, the whole clipboard is checked in one go, using the first
            // object's subtype.
            if (MaxNumberOfNonReferenceInterfacesReached(virtualFolderParentObject, clipboardObjectsList))
            {
               FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
               feedbackDisplayer.DisplayInfoMessage(FeedbackMessageCodes.FailedToCreateReferenceNamespaceMaxLimitExceeded);
               return new CommandResult(CommandReturnCodes.InternalError);
            }

            // All objects are copied in a single call, and no post-processing of the copies
            // follows.
            virtualFolderParentObject.Context.CopyObjects(clipboardObjectsList.ToArray(), virtualFolderParentObject);
         }

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Returns true when pasting would push the count of the first pasted object's subtype beyond
      /// the factory's maximum for that folder. Example: with a maximum of 10, 8 existing children
      /// of that subtype and 3 pasted ones, 11 &gt; 10 gives true; with 2 pasted the sum is 10 and
      /// the paste is allowed. Objects of other subtypes are neither counted nor checked.
      /// </summary>
      private bool MaxNumberOfNonReferenceInterfacesReached(
         ICoreObject serverFolder,
         List<ICoreObject> pastedObjects)
      {
         // Null or empty input never exceeds the limit.
         if (pastedObjects.IsNullOrEmpty())
         {
            return false;
         }

         //get max number
         int maxAllowedTypeCount = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>().GetMaxNumberOfServerInterfaces(serverFolder, pastedObjects[0].GetSubType());

         //get number of current interfaces of pasted interface type
         int existingTypeCount = serverFolder.GetLinkedObjects(FolderElementData.Children)
            .ToArray()
            .Where(x => x.GetSubType() == pastedObjects[0].GetSubType()).Count();

         //get number of copied interfaces of pasted interface type
         int pastedTypeCount = pastedObjects.ToArray().Where(x => x.GetSubType() == pastedObjects[0].GetSubType()).Count();

         // if Copying interfaces is possible, check if there is free space
         return existingTypeCount + pastedTypeCount > maxAllowedTypeCount;
      }

      /// <summary>
      /// Pastes client configurations into a client folder, checking the total count first and then
      /// clearing the UDT links of every copy.
      /// </summary>
      private CommandResult ExecuteClientInterfacePaste(ICommand command)
      {
         var destinationClientFolderCoreObject = command.CommandObjects[0] as ICoreObject;
         if (destinationClientFolderCoreObject == null)
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         List<ICoreObject> clipboardObjectsList = GetClipboardObjects(command, WorkingContext);

         if (IsDeleted(clipboardObjectsList))
         {
            return new CommandResult(CommandReturnCodes.TargetError);
         }

         // The limit counts all children of the folder and all clipboard objects, regardless of
         // type. With a maximum of 4, 3 existing children and 2 pasted objects, the sum 5 exceeds
         // it and nothing is copied; with 1 pasted object the sum 4 is allowed.
         if (clipboardObjectsList.Count > 0)
         {
            // First check number of allowed maximum
            int maxClientInterfaces = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>().GetMaxNumberOfClientInterfaces();

            // Get number of copied data
            int nClientConfigurationObjects = clipboardObjectsList.Count;
            // Get number of existing data
            int nCurrentClientConfigurationObjects = destinationClientFolderCoreObject.GetLinkedObjects(FolderElementData.Children).Count;
            // if Copying interfaces is possible, check if there is free space
            if (nCurrentClientConfigurationObjects + nClientConfigurationObjects > maxClientInterfaces)
            {
               FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(WorkingContext);
               feedbackDisplayer.DisplayInfoMessage(FeedbackMessageCodes.FailedToCreateClientInterfaceMaxLimitExceeded);
               return new CommandResult(CommandReturnCodes.InternalError);
            }

            // The copies are made in one call under the destination folder.
            var copiedObjects = destinationClientFolderCoreObject.Context.CopyObjects(clipboardObjectsList.ToArray(),destinationClientFolderCoreObject);

            var objectFrameNaviService = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();

            foreach (var clientConfigurationObject in copiedObjects)
            {
               // A link manager is built for each copy without a multiuser helper, and ClearLinks
               // is called on every object returned by CopyObjects.
               var udtLinkManager = new UdtLinkManager(objectFrameNaviService, null, clientConfigurationObject);
               udtLinkManager.ClearLinks();
            }
         }

         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Sends a method-rename notification, carrying the list node and the old name, to a UDT link
      /// manager for the given configuration.
      /// </summary>
      private void UpdateExistingUdts(string configObjectId, IInterfaceListHandler handler, IDataNode dataNode, string oldName)
      {
         var navigationService = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
         var multiUserHelper = m_OpcUaService.ServiceFactory.GetService<MultiUserHelper>();
         // The configuration object is looked up from the id the adapter reported; an unknown id
         // passes null to the link manager.
         var configObject = navigationService.LookupCoreObject(configObjectId);
         IUdtLinkManagerService udtLinkManager = new UdtLinkManager(navigationService, multiUserHelper, configObject);

         var notification = new UdtLinkNotification(dataNode, handler, oldName, UdtLinkNotificationType.MethodRename);
         udtLinkManager?.HandleUdtLinkNotification(notification);
      }

      #endregion //////////////////////////////////////////////////////

      #region Private Fields //////////////////////////////////////////


      /// <summary>
      /// OPC UA Service
      /// </summary>
      private IOpcUaService m_OpcUaService;

      /// <summary>
      /// Engineering State
      /// </summary>
      private IEngineeringState m_EngineeringState;

      /// <summary>
      /// Getting the objects based on their reference core object id
      /// </summary>
      private IObjectFrameNavigationService m_ObjectFrameNavigationService;

      #endregion //////////////////////////////////////////////////////
   }
}
