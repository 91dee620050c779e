/*
 * Turns Openness create, import, export and property-setting requests on server interface
 * configurations into internal business-logic commands and runs them through the command
 * processor. IsResponsible checks a fixed list of five command IDs, and both UpdateCommandUI and
 * Execute depend on that check. Execute passes the command to OnExecute, which branches on the
 * command ID. OnExecute unpacks arguments such as Parameters, Mapper, Initializer, Value and
 * Properties, builds the follow-up command and returns that command's result. Attach must run
 * before any execution, because GetCommandProcessor reads the working context stored there and
 * Detach clears it. A create request can chain an import, and the newly created object is deleted
 * if that import fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.CommonObjectIdService;
using Siemens.Automation.CommonServices.CommonObjectIdService.Provider;
using Siemens.Automation.ObjectFrame;
using Siemens.Core.Basics;
using Siemens.Core.Configuration;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.ObjectModel;
using Siemens.Welrator.OpcUa.BusinessLogic.Properties;
using Siemens.Automation.Openness.Mapper;
using Siemens.Automation.Openness.Mapper.Exceptions;
using Siemens.Core.ObjectControl;
using System.IO;
using Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel;
using Siemens.Welrator.OpcUa.Base.Bl.Model;
using Siemens.Automation.ExceptionHandling.ExceptionService;
using Siemens.Welrator.OpcUa.BusinessLogic.XRef;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Openness
{
	/// <summary>
	/// Acts as command target, loadable DLC and common-object-id resolver. Only the command-target
	/// side holds real logic; the resolver always answers null.
	/// </summary>
	class CommandHandler: ICommandTarget, IDlc, ICommonObjectIdResolver
	{
        /// <summary>
        /// Set by Attach and cleared by Detach. Every execution path reaches the command processor
        /// through this context, so commands run while it is null throw ArgumentNullException.
        /// </summary>
        private IWorkingContext m_WorkingContext = null;
        /// <summary>
        /// These are the only IDs this handler answers. The business-logic IDs declared below are
        /// only created and dispatched from here.
        /// </summary>
        private readonly string[] m_CommandIdArray = null;

        private const string s_CommonCreateCommandId =                              "Common.Create";
        private const string s_ImportServerInterfaceCommandId =                     "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterface";
        private const string s_ExportServerInterfaceCommandId =					    "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterface";
        private const string s_CommonSetPropertyCommandId =                         "Common.SetProperty";
        private const string s_CommonSetPropertiesCommandId =                       "Common.SetProperties";
        private const string s_AddNewServerConfigurationCommandId =                 "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration";
        /// <summary>
        /// The import and export commands receive the resolved XMLFilePath, the Mapper and the
        /// caller's command objects.
        /// </summary>
        private const string s_OpcUaBlImportInterfaceCommandId =	                "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterfaceFile";
        private const string s_OpcUaBlExportInterfaceCommandId =	                "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterfaceFile";
        /// <summary>
        /// Receives the Enabled value as the string argument StrRuntimeEnabledFlag instead of going
        /// through a property adapter.
        /// </summary>
        private const string s_OpcUaBlSetServerInterfaceRuntimeEnabled =            "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SetServerInterfaceRuntimeEnabled";
        /// <summary>
        /// Loaded only by GetDescription, to supply undo text for this handler's commands.
        /// </summary>
        private const string s_UndoDescriptionDlc = "Siemens.Automation.Openness.Mapper.UndoDescriptionProviderDlc";
        /// <summary>
        /// Property name intercepted by both set-property commands and routed to the
        /// runtime-enabled command.
        /// </summary>
        private const string s_EnabledAttribute =                                   "Enabled";
        public CommandHandler()
        {
            // Order does not matter here; IsResponsible does a linear search and stops at the
            // first match.
            m_CommandIdArray = new[]
            {
                s_CommonCreateCommandId,
                s_ImportServerInterfaceCommandId,
                s_ExportServerInterfaceCommandId,
                s_CommonSetPropertyCommandId,
                s_CommonSetPropertiesCommandId
            };
        }

        /// <summary>
        /// string.Equals on two strings is ordinal and case-sensitive, so "common.create" is not
        /// accepted while "Common.Create" is.
        /// </summary>
        public bool IsResponsible(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            foreach (var name in m_CommandIdArray)
            {
                if (string.Equals(command.CommandID, name))
                {
                    return true;
                }
            }
            return false;
        }

        bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (updateUi == null)
            {
                throw new ArgumentNullException("updateUi");
            }

            // The assignment expression stores the responsibility flag in the UI state and returns
            // that same value.
            return updateUi.Enabled = IsResponsible(command);
        }

        CommandResult ICommandTarget.Execute(ICommand command)
        {
            // Commands this handler does not own return the default return code instead of
            // throwing.
            if(IsResponsible(command))
            {
				try
                {
                    return OnExecute(command);
                }
				catch (RecoverableException recoverableException)
				{
					return new CommandResult(CommandReturnCodes.Failed, null, recoverableException);
				}
            }
            else
            {
                return new CommandResult(default(CommandReturnCodes));
            }
        }

        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            // No undo handling is offered for any command.
            return TargetUndoBehavior.None;
        }

        string ICommandTarget.CreateMacro(ICommand command)
        {
            return null;
        }

        void ICommandTarget.GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // If the DLC cannot be loaded as the expected interface, dlc is null and all three
            // outputs become null. Otherwise the same description object is shared by all three.
            IUndoDescriptionProvider dlc = WorkingContext.DlcManager.Load(s_UndoDescriptionDlc) as IUndoDescriptionProvider;
            simpleDescription = detailedDescription = tooltipText = dlc?.GetDescription();
        }

        bool IDlc.Attach(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            // Stored for GetCommandProcessor and GetDescription; Attach always reports success.
            m_WorkingContext = workingContext;
            return true;
        }

        void IDlc.PostAttach()
        {
        }

        void IDlc.PreDetach()
        {
        }

        void IDlc.Detach()
        {
            m_WorkingContext = null;
        }

        /// <summary>
        /// Clone yields no copy for any working context.
        /// </summary>
        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        PreDetachResults IDlc.CanUnload
        {
            get { return PreDetachResults.CanDetach; }
        }

        string IDlc.ClassName
        {
            get { return GetType().FullName; }
        }
        public IWorkingContext WorkingContext
        {
            get { return m_WorkingContext; }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");

            // Only the IDlc service is offered; every other type gets null.
            if (serviceType == typeof(IDlc))
                return this;

            return null;
        }

        public object Resolve(CommonObjectIdFormat format, ICommonObjectIdReader reader, object parent)
        {
            return null;
        }

        /// <summary>
        /// Dispatches on the exact command ID. The import and export branches require exactly one
        /// parameter holding the file path; the two set-property branches write to the first
        /// command object only.
        /// </summary>
        protected CommandResult OnExecute(ICommand command)
        {
            if (command.CommandID == s_CommonCreateCommandId)
            {
                string subtype;
                // The null-conditional operator covers a null Arguments collection. Without a
                // Subtype value, creation is skipped and the default return code comes back.
                if (command.Arguments?["Subtype"] != null)
                {
                    subtype = command.Arguments["Subtype"].ToString();
                }
                else
                {
                    return new CommandResult(default(CommandReturnCodes));
                }
                // The legacy subtype string uses the older creation path, which never imports. Any
                // other subtype takes the path that may import a file afterwards.
                if (subtype == "OpcUa.ServerConfiguration")
                {
                    return ExecuteOldAddNewServerInterfaceConfiguration(command);//this is to maintain backward compatibility
                }
                return ExecuteNewAddNewServerInterfaceConfigurationWithImport(command);
            }
            if (command.CommandID == s_ImportServerInterfaceCommandId)
            {
                ICommandProcessor cmdProcessor = GetCommandProcessor();
                ICommand cmd = cmdProcessor.CreateCommand(s_OpcUaBlImportInterfaceCommandId);
                IList<KeyValuePair<string, object>> parameters = command.Arguments["Parameters"] as IList<KeyValuePair<string, object>>;
                // Exactly one non-null parameter is required. The key of the first parameter names
                // the argument in the resulting exception.
                if (parameters.Count != 1 || parameters[0].Value == null)
                {
                    return new CommandResult(CommandReturnCodes.Exception, null, EngineeringExceptionFactory.ArgumentNullException(parameters[0].Key, null));
                }

                string path = parameters[0].Value.ToString();
                var mapper = (IMapper)command.Arguments["Mapper"];
                try
                {
                    // The mapper turns the given path into an absolute one. A RecoverableException
                    // here is returned as an Exception result, unlike Execute, which reports such
                    // errors as Failed.
                    path = mapper.GetAbsolutePath(path, "path");
                }
                catch (RecoverableException exception)
                {
                    return new CommandResult(CommandReturnCodes.Exception, null, exception);
                }
                cmd.Arguments["XMLFilePath"] = path;
                cmd.Arguments["Mapper"] = command.Arguments["Mapper"];
                // The caller's command objects are passed through, so the import acts on the same
                // target objects.
                cmd.CommandObjects = command.CommandObjects;
                // Direct strategy runs the nested command immediately, and its result is returned
                // unchanged.
                return cmdProcessor.Execute(cmd, CommandProcessingStrategy.Direct).CommandResult;
            }
            if (command.CommandID == s_ExportServerInterfaceCommandId)
            {
                ICommandProcessor cmdProcessor = GetCommandProcessor();
                ICommand cmd = cmdProcessor.CreateCommand(s_OpcUaBlExportInterfaceCommandId);
                IList<KeyValuePair<string, object>> parameters = command.Arguments["Parameters"] as IList<KeyValuePair<string, object>>;
                if (parameters.Count != 1 || parameters[0].Value == null)
                {
                    return new CommandResult(CommandReturnCodes.Exception, null, EngineeringExceptionFactory.ArgumentNullException(parameters[0].Key, null));
                }

                string path = parameters[0].Value.ToString();
                var mapper = (IMapper)command.Arguments["Mapper"];
                try
                {
                    path = mapper.GetAbsolutePath(path, "path");
                }
                catch (RecoverableException exception)
                {
                    return new CommandResult(CommandReturnCodes.Exception, null, exception);
                }
                cmd.Arguments["XMLFilePath"] = path;
                // The file name without folder or extension is passed along as well; for example,
                // "D:\out\Iface.xml" gives "Iface".
                cmd.Arguments["XMLFileName"] = Path.GetFileNameWithoutExtension(path);
                cmd.Arguments["Mapper"] = command.Arguments["Mapper"];
                cmd.CommandObjects = command.CommandObjects;
                var cmdExecRes = cmdProcessor.Execute(cmd, CommandProcessingStrategy.Direct);
                return cmdExecRes.CommandResult;
            }
            else if (command.CommandID == s_CommonSetPropertyCommandId)
            {
                string name = (string)command.Arguments["Name"];
                // Enabled is not written through a property adapter. It goes through the
                // runtime-enabled command so that the mapper is involved.
                if(string.Equals(name,s_EnabledAttribute))
                {
                    return SetEnabledProperty(command);
                }
                // Only CommandObjects[0] is changed. The result is Succeeded unless SetProperty
                // throws.
                SetProperty((IBrowsable)command.CommandObjects[0], name, command.Arguments["Value"]);
                return new CommandResult(CommandReturnCodes.Succeeded);
            }
            else if (command.CommandID == s_CommonSetPropertiesCommandId)
            {
                // A null Properties entry throws ArgumentNullException, which is not caught by
                // Execute. A value of any other type fails the cast.
                var properties = (IEnumerable<KeyValuePair<string, object>>)command.Arguments["Properties"];
                if (properties == null)
                {
                    throw new ArgumentNullException("properties");
                }
                // Properties are applied in order, and nothing is rolled back. For example, with
                // Name, Enabled, Comment, if Enabled fails then Name stays set and Comment is
                // never applied.
                foreach (KeyValuePair<string, object> property in properties)
                {
                    if (string.Equals(property.Key,s_EnabledAttribute))
                    {
                        // Enabling uses property.Value; a failed result stops the remaining properties.
                        var enabledResult = SetEnabledProperty(command, property.Value);
                        if (enabledResult.ReturnCode != CommandReturnCodes.Succeeded)
                        {
                            return enabledResult;
                        }
                    }
                    else
                    { 
                        SetProperty((IBrowsable)command.CommandObjects[0], property.Key, property.Value);
                    }
                }
                return new CommandResult(CommandReturnCodes.Succeeded);
            }
            // Reached only for IDs outside the five handled above, which is possible only when
            // OnExecute is called without the responsibility check.
            return new CommandResult(default(CommandReturnCodes));
        }
        /// <summary>
        /// Creates a configuration without importing. The name comes from the initializer when
        /// present, and otherwise from the localized default name.
        /// </summary>
        private CommandResult ExecuteOldAddNewServerInterfaceConfiguration(ICommand command)
        {
            ICommandProcessor cmdProcessor = GetCommandProcessor();
            ICommand cmd = cmdProcessor.CreateCommand(s_AddNewServerConfigurationCommandId);
            // Default is unaccepted name
            string serverInterfaceName = BLCommands.OpcUa_ServerInterfaceName;

            // Set settings if initializer provided (e.g. regular 'Create' API with initialized name attribute)
            var initializer = command.Arguments["Initializer"] as IDictionary<string, object>;
            // The initializer is optional. Without it, the default name and the given Subtype are
            // used.
            if (initializer != null)
            {
                var attrName = "Siemens.Automation.ObjectFrame.ICoreAttributes.Name";
                if (initializer.ContainsKey(attrName))
                {
                    // The "as string" cast turns a non-string value into null, so it fails the
                    // whitespace check below just like an empty name.
                    serverInterfaceName = initializer[attrName] as string;
                    if (string.IsNullOrWhiteSpace(serverInterfaceName))
                    {
                        return new CommandResult(CommandReturnCodes.Exception, null, EngineeringExceptionFactory.ArgumentNullOrEmptyException("name", null));
                    }
                }

            }
            cmd.CommandObjects = command.CommandObjects;
            cmd.Arguments["ServerInterfaceName"] = serverInterfaceName;
            // This falls back to the legacy subtype only when the caller's Subtype is null. On
            // this path it normally already equals that string.
            cmd.Arguments["Subtype"] = command.Arguments["Subtype"] ?? "OpcUa.ServerConfiguration";

            CommandResult setAddNewServerConfigurationCommandResult = cmdProcessor.Execute(cmd, CommandProcessingStrategy.Direct).CommandResult;
            return setAddNewServerConfigurationCommandResult;
        }
        /// <summary>
        /// Creates a configuration and, if the initializer contains a non-empty XMLFilePath,
        /// imports that file into the new object. On import failure the new object is deleted.
        /// </summary>
        private CommandResult ExecuteNewAddNewServerInterfaceConfigurationWithImport(ICommand command)
        {
            ICommandProcessor cmdProcessor = GetCommandProcessor();
            ICommand cmd = cmdProcessor.CreateCommand(s_AddNewServerConfigurationCommandId);
            // Default is unaccepted name
            string serverInterfaceName = BLCommands.OpcUa_ServerInterfaceName;
            // Default subtype, used unless an initializer is present and the command carries a
            // Subtype.
            string subType = "OpcUa.ServerConfiguration";
            // Set settings if initializer provided (e.g. regular 'Create' API with initialized name attribute)
            var initializer = command.Arguments["Initializer"] as IDictionary<string, object>;
            if (initializer != null)
            {
                var attrName = "Siemens.Automation.ObjectFrame.ICoreAttributes.Name";
                if (initializer.ContainsKey(attrName))
                {
                    serverInterfaceName = initializer[attrName] as string;
                    if (string.IsNullOrWhiteSpace(serverInterfaceName))
                    {
                        return new CommandResult(CommandReturnCodes.Exception, null, EngineeringExceptionFactory.ArgumentNullOrEmptyException("name", null));
                    }
                }
                // The Subtype is copied only inside the initializer branch. Without an initializer
                // the default subtype is sent, whatever the caller passed.
                if (command.Arguments?["Subtype"] != null)
                {
                    subType = command.Arguments["Subtype"].ToString();
                }
            }
            cmd.CommandObjects = command.CommandObjects;
            cmd.Arguments["ServerInterfaceName"] = serverInterfaceName;
            cmd.Arguments.Add("Subtype", subType);
            CommandResult addNewServerConfigurationCommandResult = cmdProcessor.Execute(cmd, CommandProcessingStrategy.Direct).CommandResult;
            // A null ReturnValue means no object was created, so no import is attempted and the
            // creation result is returned as is.
            if (addNewServerConfigurationCommandResult.ReturnValue != null)
            {
                var xmlFilePath = "XMLFilePath";
                if (initializer != null)
                {
                    if (initializer.ContainsKey(xmlFilePath))
                    {
                        if (!string.IsNullOrEmpty(initializer[xmlFilePath]?.ToString()))
                        {
                            // The command is created with an empty object list, and the newly
                            // created configuration is then added as its only target.
                            var cmdImportServerInterface = cmdProcessor.CreateCommand(s_OpcUaBlImportInterfaceCommandId, new List<object>());
                            if (cmdImportServerInterface != null)
                            {
                                cmdImportServerInterface.CommandObjects.Add(addNewServerConfigurationCommandResult.ReturnValue);
                                cmdImportServerInterface.Arguments.Add(xmlFilePath, initializer[xmlFilePath]?.ToString());
                                var opcUaBlOpennessCommandProcessorHandlerCommandResult = cmdProcessor.Execute(cmdImportServerInterface, CommandProcessingStrategy.Direct).CommandResult;
                                // On any non-success code, the created object is deleted if it is
                                // an ICoreObject and the import result is returned. To the caller,
                                // create-with-import therefore succeeds or fails as one step.
                                if (opcUaBlOpennessCommandProcessorHandlerCommandResult.ReturnCode != CommandReturnCodes.Succeeded)
                                {
                                    (addNewServerConfigurationCommandResult.ReturnValue as ICoreObject)?.Delete();
                                    return opcUaBlOpennessCommandProcessorHandlerCommandResult;
                                }
                            }
                        }
                    }
                }
            }
            // Returns the creation result, whose ReturnValue is the new configuration object.
            return addNewServerConfigurationCommandResult;
        }

        /// <summary>
        /// Loads the processor from the DLC manager on each call. It throws ArgumentNullException
        /// before Attach or after Detach, and EnvironmentException if the service is not a command
        /// processor.
        /// </summary>
        private ICommandProcessor GetCommandProcessor()
        {
            const string commandProcessor = "Siemens.Automation.CommonServices.CommandProcessor";
            if (WorkingContext == null)
            {
                throw new ArgumentNullException("WorkingContext");
            }
            var dlc = WorkingContext.DlcManager.Load(commandProcessor) as ICommandProcessor;
            if (dlc == null)
            {
                throw new EnvironmentException("Unable to load service [" + commandProcessor + "]");
            }
            return dlc;
        }

        /// <summary>
        /// Looks up a property adapter by name, trying the external property container before the
        /// regular one. The first non-null adapter wins.
        /// </summary>
        private IPropertyAdapter PropertyAdapter(IBrowsable browsable, string propertyAdapterName)
        {
            if (browsable == null)
            {
                throw new ArgumentNullException("browsable");
            }
            if (String.IsNullOrEmpty(propertyAdapterName))
            {
                throw new ArgumentNullException("propertyAdapterName");
            }

            // The browsable must also implement IServiceProvider, or this cast throws
            // InvalidCastException.
            IServiceProvider sp = (IServiceProvider)browsable;
            var externalPropertyContainer = sp.GetService(typeof(IExternalPropertyContainer)) as IExternalPropertyContainer;
            if (externalPropertyContainer != null)
            {
                var propertyAdapter = externalPropertyContainer[propertyAdapterName];
                if (propertyAdapter != null)
                {
                    return propertyAdapter;
                }
            }

            var propertyContainer = sp.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
            if (propertyContainer != null)
            {
                var propertyAdapter = propertyContainer[propertyAdapterName];
                if (propertyAdapter != null)
                {
                    return propertyAdapter;
                }
            }

            // Reached when neither container exists or neither knows the name.
            throw new NotSupportedException("Mapping error: Can not get property adapter '" + propertyAdapterName + "'.");
        }

        /// <summary>
        /// Writes the value straight through the adapter, bypassing the command stack.
        /// </summary>
        private void SetProperty(IBrowsable browsable, string name, object value)
        {
            var propertyAdapter = this.PropertyAdapter(browsable, name);
            try
            {
                propertyAdapter.SetValueWithoutCommand(value);
            }
            catch (ArgumentOutOfRangeException argOutOfRangeException)
            {
                // An out-of-range error is reported as a string-too-long error. The name is cut to
                // its last dotted segment, so "A.B.Comment" is reported as "Comment".
                throw new OpcUaBusinessLogicException("Openness_StringTooLong", new MultilingualText[] { name.Split(new char[] { '.' }).Last() }, argOutOfRangeException);
            }
        }

        /// <summary>
        /// Used by the single-property command, whose new value is in the Value argument.
        /// </summary>
        private CommandResult SetEnabledProperty(ICommand command)
        {
            return SetEnabledProperty(command, command.Arguments["Value"]);
        }

        private CommandResult SetEnabledProperty(ICommand command, object value)
        {
            ICommandProcessor cmdProcessor = GetCommandProcessor();
            ICommand cmd = cmdProcessor.CreateCommand(s_OpcUaBlSetServerInterfaceRuntimeEnabled);
            // The value is passed as text; for example, a boolean true becomes "True". The mapper
            // and target objects are copied from the originating command.
            cmd.Arguments["StrRuntimeEnabledFlag"] = value.ToString();
            cmd.Arguments["Mapper"] = command.Arguments["Mapper"];
            cmd.CommandObjects = command.CommandObjects;
            return cmdProcessor.Execute(cmd, CommandProcessingStrategy.Direct).CommandResult;
        }
    }
}
