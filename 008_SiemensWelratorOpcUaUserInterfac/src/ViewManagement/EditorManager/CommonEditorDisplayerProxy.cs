/*
 * Tracks which data containers have editor frames open and reacts to changes of those containers.
 * A derived class fills m_OpenViewFrames and m_Frames, calls RegisterForObjectEvents and routes
 * the frame's Closed event to FrameClosed, which unregisters, forgets the container, clears
 * m_Frames and reports the id through the constructor's callback. A Name change refreshes the
 * caption, a Subtype change closes the matching ancestor frame, and a deletion closes the stored
 * frame group.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    #region usings

    using System;
    using System.Collections.Generic;
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.FrameApplication;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Events;
    using ICoreObjectEvents = Siemens.Welrator.HwConfiguration.Connections.Block.Base.ICoreObjectEvents;
    using IPathNavigator = Siemens.Automation.FrameApplication.ViewManager.IPathNavigator;
    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Welrator.OpcUa.BusinessLogic;
    using Siemens.Welrator.OpcUa.UserInterface.Proxy;

    #endregion

    internal abstract class CommonEditorDisplayerProxy 
    {
        #region OverriddenProperties
        #endregion OverriddenProperties

        #region Properties
        /// <summary>
        /// Keyed by the core object itself; one primary frame per open data container.
        /// </summary>
        protected readonly Dictionary<ICoreObject, IFrame> m_OpenViewFrames =
           new Dictionary<ICoreObject, IFrame>();
        protected readonly Dictionary<string, IFrame> m_Frames =
           new Dictionary<string, IFrame>();
        /// <summary>
        /// Only the most recently created group is kept here.
        /// </summary>
        protected IEditorFrameGroup m_FrameGroup;
        private readonly Action<string> m_FrameClosed;
        #endregion Properties

        #region Events

        #endregion Events

        protected CommonEditorDisplayerProxy(Action<string> frameClosed)
        {
            m_FrameClosed = frameClosed;
        }

        protected virtual void FrameClosed(ICoreObject dataContainer)
        {
            var strId = dataContainer.Id.ToString();
            UnregisterForObjectEvents(dataContainer);
            m_OpenViewFrames.Remove(dataContainer);
            // Clears every frame entry, not just those of the closed container.
            m_Frames.Clear();
            m_FrameClosed?.Invoke(strId);
        }

        protected RegisterUndoSupportParams CreateUndoParameters(ICommand cmd, out bool err)
        {
            // On failure the default value is returned with err set to true.
            var paramsUndo = default(RegisterUndoSupportParams);
            err = false;
            try
            {
                var coreObject = (ICoreObject)cmd.CommandObjects[0];
                var coreObjectId = coreObject.Id;
                var strId = coreObjectId.ToString();
                var name = coreObject.GetName();
                // May be null when there are no arguments or copying failed; the undo parameters
                // then carry null arguments.
                var args = GetCommandArguments(cmd);
                paramsUndo = new RegisterUndoSupportParams(strId,
                    name, cmd.CommandID, cmd.CommandObjects)
                { CommandArguments = args };
            }
            catch (Exception ex)
            {
                err = true;
            }

            return paramsUndo;
        }

        private static Dictionary<string, string> GetCommandArguments(ICommand cmd)
        {
            try
            {
                var allKeys = cmd.Arguments?.Keys;
                if (allKeys == null)
                    return null;

                var args = new Dictionary<string, string>();
                foreach (var key in allKeys)
                {
                    // Only string values are copied; for arguments {"A":"x","B":5} the result is
                    // {"A":"x"}.
                    var arg = cmd.Arguments[key] as string;
                    if (arg != null)
                        args.Add(key, arg);
                }

                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected void RegisterForObjectEvents(ICoreObject dataContainer)
        {
            // The container must implement this events interface, otherwise the cast throws
            // InvalidCastException.
            var dataContainerEvents = (ICoreObjectEvents)dataContainer;
            dataContainerEvents.ObjectChangedEvent += CoreObjectChanged;
            dataContainerEvents.ObjectDeletedEvent += CoreObjectDeleted;
        }

        protected void UnregisterForObjectEvents(ICoreObject dataContainer)
        {
            var dataContainerEvents = (ICoreObjectEvents)dataContainer;
            dataContainerEvents.ObjectChangedEvent -= CoreObjectChanged;
            dataContainerEvents.ObjectDeletedEvent -= CoreObjectDeleted;
        }

        protected void CoreObjectDeleted(object sender, CoreObjectEventArgs coreObjectEventArgs)
        {
            var coreObject = coreObjectEventArgs.Object;
            if (!m_OpenViewFrames.ContainsKey(coreObject)) return;

            // Closes whichever group is stored in m_FrameGroup, the one most recently created.
            m_FrameGroup?.Close();
        }

        protected void CoreObjectChanged(object sender, ObjectChangedEventArgs objectChangedEventArgs)
        {
            var coreObject = objectChangedEventArgs.Object;
            if (objectChangedEventArgs.Attribute == "Name" &&
                m_OpenViewFrames.ContainsKey(coreObject))
            {
                var editorFrame = m_OpenViewFrames[coreObject];
                UpdateCaption(coreObject, editorFrame);
            }
            if (objectChangedEventArgs.Attribute == "Subtype"
                && m_OpenViewFrames.ContainsKey(coreObject))
            {
                // Closes the nearest frame, starting from the container's own frame, whose text
                // equals the container's name; nothing if none matches.
                GetParentFrame(m_OpenViewFrames[coreObject], coreObject)?.Close();
            }
        }

        private IFrame GetParentFrame(IFrame frame, ICoreObject coreObject)
        {
            if (frame == null)
                return null;
            // Walks up ParentFrame until the frame's ToString equals the object's name, or returns
            // null at the top.
            return frame.ToString() != coreObject.GetName() ? GetParentFrame(frame.ParentFrame, coreObject) : frame;
        }

        protected void UpdateCaption(ICoreObject coreObject, IServiceProvider frame)
        {
            var name = coreObject.GetAttributes<ICoreAttributes>().Name;

            var windowFrame = frame.GetService<IEditorFrame>();
            var caption = new MultiLanguageString(name);

            // Rebuilds the frame's navigation path from the object as IBrowsable before setting
            // the short caption to its name.
            windowFrame.AccessService<IPathNavigator>().Create(coreObject as IBrowsable);
            windowFrame.ShortCaption = caption;
        }
    }
}
