/*
 * Chooses and drives the editor proxy for one configuration object. ShowFrame picks the client
 * editor when the object's full type name matches the client configuration type, and otherwise the
 * server or Welrator editor depending on whether the object's target supports the OpcUa server
 * feature. GoToList and GoToDuplicateList instead pick by exact type name among three known names.
 * All paths share m_Proxy: the first call that creates it fixes it, and later calls go to it.
 * GetService hands m_Proxy to the caller, and m_FrameClosed is passed on to whichever proxy is
 * created.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using static Siemens.Welrator.OpcUa.BusinessLogic.OpcUaFeatures;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;

namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    /// <summary>
    /// Routes one configuration object to its client, server or Welrator editor proxy. The first
    /// proxy created is kept in m_Proxy and reused for every later call, whatever the object type.
    /// </summary>
    internal class EditorDisplayerProxy: IEditorDisplayerProxy, IServiceProvider
    {
        /// <summary>
        /// Null until the first ShowFrame, GoToList or GoToDuplicateList call that reaches a
        /// creating branch; GetService returns this field.
        /// </summary>
        private IEditorDisplayerProxy m_Proxy;
        private IWorkingContext WorkingContext { get; }
        readonly Action<string> m_FrameClosed;
        /// <summary>
        /// View ids handed to the client, server and Welrator proxy constructors.
        /// </summary>
        const string s_ServerEditorView = "OpcUaServerEditorView";
        const string s_WelratorEditorView = "OpcUaWelratorEditorView";
        const string s_ClientEditorView = "OpcUaEditorView";
        /// <summary>
        /// Compared with the object's GetType().FullName by exact, case-sensitive string equality,
        /// so a subclass or any other type name matches none of these.
        /// </summary>
        const string s_ClientConfiguration = "PE.Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationDataImplementation";
        const string s_ServerConfiguration = "PE.Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationDataImplementation";
        const string s_WelratorConfiguration = "PE.Siemens.Welrator.OpcUa.Model.OpcUaWelratorConfigurationDataImplementation";

        public EditorDisplayerProxy(IWorkingContext workingContext, Action<string> frameClosed)
        {
            WorkingContext = workingContext;
            m_FrameClosed = frameClosed;
        }

        public void ShowFrame(ICommand command)
        {
            // A null command, an empty object list or a first object that is not an ICoreObject
            // returns without creating or showing anything and leaves m_Proxy unchanged.
            if (command?.CommandObjects == null) return;
            if (command.CommandObjects.Count <= 0) return;
            if (!(command.CommandObjects[0] is ICoreObject coreObject)) return;
            var objectType = coreObject.GetType().FullName;
            // The client check comes first, so a client configuration never reaches the feature
            // test below.
            if (objectType != null && objectType.Equals(s_ClientConfiguration))
            {
                ShowClientEditor(command, m_FrameClosed);
                return;
            }
            // Targets without the OpcUaServer feature fall back to the server editor; targets with
            // it get the Welrator editor.
            if (!IsNewFeatureSupported(coreObject.GetTarget()))
            {
                ShowServerEditor(command, m_FrameClosed);
            }
            else
            {
                ShowWelratorEditor(command, m_FrameClosed);
            }
        }

        /// <summary>
        /// Jump from error list to configuration list and navigate to variables
        /// </summary>
        public CommandResult GoToList(ICommand command)
        {
            // When m_Proxy already exists its result is dropped and this fresh Ok result is
            // returned; only the creating call returns the new proxy's own result. A type name
            // matching none of the three constants returns Ok without creating a proxy.
            var commandResult = new CommandResult(CommandReturnCodes.Ok);
            // Unlike ShowFrame there is no null or count check here, so CommandObjects must hold
            // at least one element.
            var objectType = command.CommandObjects[0].GetType().FullName;
            if (objectType != null && objectType.Equals(s_ClientConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToList(command);
                    return commandResult;
                }

                // The new proxy is stored before navigating, so every later ShowFrame or
                // navigation call reuses it.
                m_Proxy = new ClientEditorDisplayerProxy(WorkingContext, s_ClientEditorView, m_FrameClosed);
                return m_Proxy.GoToList(command);
            }

            if (objectType != null && objectType.Equals(s_ServerConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToList(command);
                    return commandResult;
                }
                m_Proxy = new ServerEditorDisplayerProxy(WorkingContext, s_ServerEditorView, m_FrameClosed);
                return m_Proxy.GoToList(command);
            }

            if (objectType != null && objectType.Equals(s_WelratorConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToList(command);
                    return commandResult;
                }
                m_Proxy = new SimaticEditorDisplayerProxy(WorkingContext, s_WelratorEditorView, m_FrameClosed);
                return m_Proxy.GoToList(command);
            }
            return commandResult;
        }

        /// <summary>
        /// Jump from error list to configuration list and navigate to destination list column
        /// </summary>
        public CommandResult GoToDuplicateList(ICommand command)
        {
            // Same routing and result handling as GoToList, but each branch calls
            // GoToDuplicateList on the proxy.
            var commandResult = new CommandResult(CommandReturnCodes.Ok);
            var objectType = command.CommandObjects[0].GetType().FullName;
            if (objectType != null && objectType.Equals(s_ClientConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToDuplicateList(command);
                    return commandResult;
                }

                m_Proxy = new ClientEditorDisplayerProxy(WorkingContext, s_ClientEditorView, m_FrameClosed);
                return m_Proxy.GoToDuplicateList(command);
            }

            if (objectType != null && objectType.Equals(s_ServerConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToDuplicateList(command);
                    return commandResult;
                }
                m_Proxy = new ServerEditorDisplayerProxy(WorkingContext, s_ServerEditorView, m_FrameClosed);
                return m_Proxy.GoToDuplicateList(command);
            }

            if (objectType != null && objectType.Equals(s_WelratorConfiguration))
            {
                if (m_Proxy != null)
                {
                    m_Proxy.GoToDuplicateList(command);
                    return commandResult;
                }
                m_Proxy = new SimaticEditorDisplayerProxy(WorkingContext, s_WelratorEditorView, m_FrameClosed);
                return m_Proxy.GoToDuplicateList(command);
            }
            return commandResult;
        }

        /// <summary>
        /// Implementation of the IServiceProvider interface
        /// </summary>
        public object GetService(Type serviceType)
        {
            // Any other service type yields null, and m_Proxy itself is null until a proxy has
            // been created.
            if (serviceType == typeof(IEditorDisplayerProxy))
            {
                return m_Proxy;
            }
            return null;
        }

        /// <summary>
        /// Instantiates the Client editor /Sets and shows Frame
        /// </summary>
        private void ShowClientEditor(ICommand command, Action<string> frameClosed)
        {
            // Only the first call constructs the client proxy; later calls just show the frame
            // again through the stored proxy.
            if (m_Proxy != null)
            {
                m_Proxy.ShowFrame(command);
                return;
            }
            m_Proxy = new ClientEditorDisplayerProxy(WorkingContext, s_ClientEditorView, frameClosed);
            m_Proxy.ShowFrame(command);
        }

        /// <summary>
        /// Instantiates the Server editor /Sets and shows Frame
        /// </summary>
        private void ShowServerEditor(ICommand command, Action<string> frameClosed)
        {
            if (m_Proxy != null)
            {
                m_Proxy.ShowFrame(command);
                return;
            }
            m_Proxy = new ServerEditorDisplayerProxy(WorkingContext, s_ServerEditorView, frameClosed);
            m_Proxy.ShowFrame(command);
        }

        /// <summary>
        /// Instantiates the Welrator editor /Sets and shows Frame
        /// </summary>
        private void ShowWelratorEditor(ICommand command, Action<string> frameClosed)
        {
            if (m_Proxy != null)
            {
                m_Proxy.ShowFrame(command);
                return;
            }
            m_Proxy = new SimaticEditorDisplayerProxy(WorkingContext, s_WelratorEditorView, frameClosed);
            m_Proxy.ShowFrame(command);
        }

        /// <summary>
        /// Returns whether Feature.Server is supported for the object passed in; ShowFrame passes
        /// the configuration object's target, not the object itself, and a new OpcUaFeatureService
        /// is built on every call.
        /// </summary>
        private bool IsNewFeatureSupported(ICoreObject coreObject)
        {
            var opcUaFeatureService = new OpcUaFeatureService(WorkingContext);
            return opcUaFeatureService.IsFeatureSupported(coreObject, Feature.Server);
        }
    }
}
