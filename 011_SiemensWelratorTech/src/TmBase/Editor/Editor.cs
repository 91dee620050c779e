/*
 * Manages one open editor window for a single core object and keeps it in step with that object
 * and with monitoring. The constructor checks its arguments, creates a MonitorService and a
 * CoreObjectNotifications for the object, then runs Initialize to load views, caption, undo
 * support, path navigator and background logic, and finally hooks events in RegisterEvents. Show
 * activates the frame, can focus the control tagged with a requested property name, and calls
 * SelectStarterObject unless the command came from the project navigator. Monitoring start and
 * stop events give every view a new payload built from the online or offline property container.
 * Deletion, a block interface change or a library update closes the frame, after which OnClosed
 * raises Closed, unhooks all handlers, disposes the editor info and stops any running monitoring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Utilities;
using MultiLanguageString = Siemens.Automation.Basics.MultiLanguageString;
using WorkingContext = Siemens.Automation.Basics.IWorkingContext;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
    /// <summary>
    /// Encapsulates an editor. The editor is defined via some <see cref="IEditorInfo"/>.
    /// </summary>
    internal partial class Editor
    {
        /// <summary>
        /// Supplies the view IDs and the online and offline property containers; if it implements
        /// IDisposable, OnClosed disposes it.
        /// </summary>
        private readonly IEditorInfo m_EditorInfo;
        private readonly IEditorFrameGroup m_FrameGroup;
        private readonly ICommand m_OpenEditorCommand;
        private readonly ICoreObject m_CoreObject;
        /// <summary>
        /// Filled lazily by the EditorFrame property, which is why it is not readonly.
        /// </summary>
        private IEditorFrame m_EditorFrame;
        /// <summary>
        /// Created for this editor's core object; its MonitoringStarted and MonitoringStopped
        /// events drive GoOnline and GoOffline.
        /// </summary>
        private readonly MonitorService m_MonitorService;
        private readonly CoreObjectNotifications m_CoreObjectNotifications;

        /// <summary>
        /// Raised from OnClosed before this editor removes its own handlers; EditorController and
        /// EditorBackgroundLogic use it to drop their references.
        /// </summary>
        public event EventHandler Closed;
        /// <summary>
        /// Filled once by LoadViews and emptied in OnClosed; GoOnline and GoOffline push new
        /// payloads to every entry.
        /// </summary>
        private readonly List<IView> m_Views = new List<IView>();

        /// <summary>
        /// Throws ArgumentNullException for any null argument. The editor is bound to one core
        /// object, taken from the command's single command object, and to the command's ID, which
        /// EditorController uses to find it again.
        /// </summary>
        public Editor(IEditorInfo editorInfo, IEditorFrameGroup frameGroup, ICommand openEditorCommand)
        {
            if (editorInfo == null)
            {
                throw new ArgumentNullException("editorInfo");
            }
            if (frameGroup == null)
            {
                throw new ArgumentNullException("frameGroup");
            }
            if (openEditorCommand == null)
            {
                throw new ArgumentNullException("openEditorCommand");
            }

            m_EditorInfo = editorInfo;
            m_FrameGroup = frameGroup;
            m_OpenEditorCommand = openEditorCommand;
            m_CoreObject = openEditorCommand.GetSingleCommandObject<ICoreObject>();

            m_MonitorService = new MonitorService(m_CoreObject, WorkingContext);
            m_CoreObjectNotifications = new CoreObjectNotifications(m_CoreObject);

            Initialize();
            RegisterEvents();
        }

        #region Publics

        /// <summary>
        /// Together with CoreObject this is how EditorController recognises an already open editor
        /// for the same object and command.
        /// </summary>
        public string Name { get { return m_OpenEditorCommand.CommandID; } }
        /// <summary>
        /// Looked up on first use as the first IEditorFrame in the group and cached; First throws
        /// InvalidOperationException if the group has none.
        /// </summary>
        private IEditorFrame EditorFrame { get { return m_EditorFrame ?? (m_EditorFrame = m_FrameGroup.GetFrames<IEditorFrame>().First()); } }
        public WorkingContext WorkingContext { get { return m_FrameGroup.WorkingContext; } }
        public ICoreObject CoreObject { get { return m_CoreObject; } }
        private IEnumerable<IView> Views {get {return m_Views; }}
        public MonitorService MonitorService {get {return m_MonitorService;}}

        /// <summary>
        /// Activates the frame on every call, so opening an editor that is already open brings it
        /// to the front again. A non-empty GotoPropertyName string argument, such as the one
        /// EditorController adds for search hits, moves focus to the matching control.
        /// </summary>
        public void Show(NameObjectCollection commandArguments)
        {
            EditorFrame.Activate(true);

            string propertyNameToNavigateTo = commandArguments["GotoPropertyName"] as string;
            if (!string.IsNullOrEmpty(propertyNameToNavigateTo))
            {
                GotoProperty(EditorFrame, propertyNameToNavigateTo);
            }
            if (!ExecuteFromPnv(commandArguments))
            {
                SelectStarterObject();
            }
        }

        #endregion

        /// <summary>
        /// True only when the generic browser ID argument is exactly "ProjectNavigator"; a missing
        /// or non-string argument gives false.
        /// </summary>
        private static bool ExecuteFromPnv(NameObjectCollection commandArguments)
        {
            string  genericBrowserId = commandArguments[ApplicationCommandArgsCollection.KeyGenericBrowserId] as string;
            return  genericBrowserId != null &&
                    genericBrowserId == "ProjectNavigator";
        }

        /// <summary>
        /// Walks the view frames in the reverse of the order GetChildFramesRecursive yields them
        /// and stops at the first view holding a matching control. For a radio button match, focus
        /// goes to the button's parent control. The view frame is activated before focusing so that
        /// the control's view is the active one.
        /// </summary>
        private static void GotoProperty(IHierarchyFrame hierarchyFrame, string propertyNameToNavigateTo)
        {
            var viewFrames = hierarchyFrame.GetChildFramesRecursive<IViewFrame>().Reverse();
            foreach (var viewFrame in viewFrames)
            {
                var control = FindControlByTag(viewFrame.View.Control, propertyNameToNavigateTo);
                if (control != null)
                {
                    if (control is RadioButton)
                    {
                        control = control.Parent;
                    }
                    viewFrame.Activate(true);
                    control.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Flattens the whole control tree below parentControl, with Traverse descending into each
        /// child's Controls, and keeps only controls whose Tag is a string. An exact tag match
        /// wins; failing that, a radio button whose tag text before "##" equals the name is taken,
        /// so tag "Mode##2" matches "Mode". Returns null if neither matches.
        /// </summary>
        private static Control FindControlByTag(Control parentControl, string tag)
        {
            var controls = parentControl.Controls.Cast<Control>().Traverse(c => c.Controls.Cast<Control>()).Where(c => c.Tag is string).ToArray();
            return controls.FirstOrDefault(control => control.Tag.Equals(tag)) ??
                   controls.OfType<RadioButton>().FirstOrDefault(control => GetPropertyNameFromRadioButtonTag(control.Tag.As<string>()).Equals(tag));
        }

        private static string GetPropertyNameFromRadioButtonTag(string tag)
        {
            // Null or empty tags give an empty string, which never equals a real property name.
            return !string.IsNullOrEmpty(tag) ? tag.Substring(0, tag.IndexOf("##", StringComparison.Ordinal)) : String.Empty;
        }

        /// <summary>
        /// Closing the frame raises its Closed event, so the cleanup in OnClosed follows from here.
        /// </summary>
        private void Close()
        {
            EditorFrame.Close();
        }

        /// <summary>
        /// Order: toolbars of visible views are refreshed, then every view gets a payload built
        /// from the offline properties, then the frame state is set to Offline. GoOnline mirrors
        /// this with the online properties.
        /// </summary>
        private void GoOffline()
        {
            UpdateToolbar();

            ViewPayload payload = CreateViewPayload(false);
            foreach (IView view in Views)
            {
                view.SetPayload(payload);
            }

            EditorFrame.EditorState = EditorState.Offline;
        }

        private void GoOnline()
        {
            UpdateToolbar();

            ViewPayload payload = CreateViewPayload(true);
            foreach (IView view in Views)
            {
                view.SetPayload(payload);
            }

            EditorFrame.EditorState = EditorState.Online;
        }

        /// <summary>
        /// Only views whose frame is visible are refreshed, each through a ViewBlock built on its
        /// view frame.
        /// </summary>
        private void UpdateToolbar()
        {
            Views.Where(v => v.ViewFrame.Visible).ForEach(view =>
            {
                var block = new ViewBlock(view.ViewFrame);
                block.UpdateToolbar();
            });
        }

        /// <summary>
        /// Every handler added here is removed in UnregisterEvents; the two lists must stay in
        /// step, or a handler left behind would keep a closed editor reachable and still reacting
        /// to object and monitoring events.
        /// </summary>
        private void RegisterEvents()
        {
            EditorFrame.Closed += OnClosed;
            m_CoreObjectNotifications.Deleted += ObjectDeleted;
            m_CoreObjectNotifications.BlockInterfaceChanged += OnBlockInterfaceChanged;
            m_CoreObjectNotifications.NameChanged += ObjectNameChanged;
            m_CoreObjectNotifications.LibraryUpdating += OnLibraryUpdating;
            MonitorService.MonitoringStarted += MonitorServiceOnMonitoringStarted;
            MonitorService.MonitoringStopped += MonitorServiceOnMonitoringStopped;
        }

        private void UnregisterEvents()
        {
            EditorFrame.Closed -= OnClosed;
            m_CoreObjectNotifications.Deleted -= ObjectDeleted;
            m_CoreObjectNotifications.BlockInterfaceChanged -= OnBlockInterfaceChanged;
            m_CoreObjectNotifications.NameChanged -= ObjectNameChanged;
            m_CoreObjectNotifications.LibraryUpdating -= OnLibraryUpdating;
            MonitorService.MonitoringStarted -= MonitorServiceOnMonitoringStarted;
            MonitorService.MonitoringStopped -= MonitorServiceOnMonitoringStopped;
        }

        // here are the most coarse-grained reasons for a editor closing
        #region CloseEditor

        //editor frame closed
        private void OnClosed(object sender, EventArgs eventArgs)
        {
            // Closed is raised first so listeners drop this editor while it is still intact.
            // Monitoring is stopped only after UnregisterEvents, so any MonitoringStopped event it
            // raises no longer reaches GoOffline on the closed frame.
            if (Closed != null)
            {
                Closed(this, eventArgs);
            }
            UnregisterEvents();
            m_Views.Clear();
            TryDispose(m_EditorInfo);
            if (m_MonitorService.IsMonitoring)
            {
                m_MonitorService.StopMonitoring();
            }
        }

        //object deleted
        private void ObjectDeleted(object sender, CoreObjectEventArgs e)
        {
            // Deleting the edited object closes the editor; cleanup then runs through OnClosed.
            Close();
        }

        //blockinterfacechanged
        private void OnBlockInterfaceChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            Close();
        }

        //library is updated
        private void OnLibraryUpdating(object sender, EventArgs eventArgs)
        {
            Close();
        }

        private void ObjectNameChanged(object sender, EventArgs e)
        {
            // A rename only refreshes the caption; the editor stays open.
            SetEditorCaption();
        }

        private void MonitorServiceOnMonitoringStarted(object sender, EventArgs e)
        {
            GoOnline();
        }

        private void MonitorServiceOnMonitoringStopped(object sender, EventArgs eventArgs)
        {
            GoOffline();
        }

        #endregion

        private static void TryDispose(object disposeCandidat)
        {
            // Does nothing for null or for objects that do not implement IDisposable.
            var disposable = disposeCandidat as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// All steps run between BeginInit and EndInit of the frame group. Views are loaded before
        /// SetEditorCaption, and the caption is set before RegisterUndoSupport because the undo
        /// registration reads EditorFrame.ShortCaption.
        /// </summary>
        private void Initialize()
        {
            m_FrameGroup.BeginInit();
            LoadViews();
            SetEditorCaption();
            RegisterUndoSupport();
            if (!m_EditorInfo.CanModifyOfflineData && EditorFrame.IsOpenedInLocalSession())
            {
                // When an editor doesn't allow modifications of the underlying data, we black out editor in BMK-banner, online and configuration modes.
                // Unfortunatley an edit of PLC-data could still be possible, since PLC application is suspended.
                // Suppressing Multiuser banner forces server side application to start immediately which ensures any necessary locking is done before any modification
                EditorFrame.RemoveMultiuserBannerPage();
            }
            InitializePathNavigator();
            RegisterEditorBackgroundLogic();
            m_FrameGroup.EndInit();
        }

        /// <summary>
        /// Every view starts with the offline payload. View IDs are shown in reverse of ViewIDs'
        /// order, so m_Views holds them in that reversed order.
        /// </summary>
        private void LoadViews()
        {
            var initialPayload = CreateViewPayload(false);
            m_Views.AddRange(m_EditorInfo.ViewIDs.Reverse().Select(id => LoadView(id, initialPayload)));
        }

        private IView LoadView(string viewID, object viewPayload)
        {
           // The frame returned by Show is cast to IViewFrame; any other frame type throws
           // InvalidCastException.
           return ((IViewFrame)m_FrameGroup.Show(viewID, viewPayload)).View;
        }

        private ViewPayload CreateViewPayload(bool online)
        {
            // true selects OnlineProperties and false OfflineProperties; the same flag is stored
            // in the payload.
            IPropertyContainer propertyContainer = online ? m_EditorInfo.OnlineProperties : m_EditorInfo.OfflineProperties;
            return new ViewPayload(CoreObject, propertyContainer, online);
        }

        private void SetEditorCaption()
        {
            // With no core object the caption is left unchanged.
            if (CoreObject != null)
            {
                EditorFrame.ShortCaption = (MultiLanguageString)CoreObject.GetName();
            }
        }

        private void RegisterUndoSupport()
        {
            ICommand command = m_OpenEditorCommand;
            // The undo key combines the frame ID and the core object ID; the caption, command ID
            // and command objects are passed along with it.
            m_FrameGroup.RegisterUndoSupport(EditorFrame.Id + CoreObject.Id,
                EditorFrame.ShortCaption,
                command.CommandID,
                command.CommandObjects,
                null);
        }

        private void InitializePathNavigator()
        {
            // The path navigator service comes from the editor frame and is built for the core
            // object, which must be IBrowsable or the cast throws.
            var service = (IPathNavigator)EditorFrame.GetService(typeof(IPathNavigator));
            service.Create((IBrowsable)CoreObject);
        }

        private void SelectStarterObject()
        {
            var iecplObject = CoreObject.GetIecplObject();
            // Only when the PLC environment equals the default TargetEnvironment value does it run
            // Application.GotoNavigation for the core object through the command processor.
            if (iecplObject.PLC.Environment == default(Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment))
            {
                var commandProcessor = (ICommandProcessor)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
                ICommand selectTarget = commandProcessor.CreateCommand("Application.GotoNavigation", new ICoreObject[] { CoreObject });
                commandProcessor.Execute(selectTarget);
            }
        }

        private void RegisterEditorBackgroundLogic()
        {
            // The background logic handles the toggle monitoring command for this editor.
            m_FrameGroup.RegisterEditorBackgroundLogic(new EditorBackgroundLogic(this));
        }
    }
}
