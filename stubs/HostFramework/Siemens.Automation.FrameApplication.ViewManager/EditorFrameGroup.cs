// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.WindowManager;
using System.Linq;
using System.Collections;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>The frames of one editor: its editor frame and a view frame per shown view.</summary>
    public class EditorFrameGroup : IEditorFrameGroup
    {
        private readonly Frame m_EditorFrame;

        public EditorFrameGroup(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            m_EditorFrame = new Frame(this);
        }

        public IWorkingContext WorkingContext { get; }

        public List<ViewFrame> ViewFrames { get; } = new List<ViewFrame>();

        public IEditorFrame EditorFrame => m_EditorFrame;

        public bool Initializing { get; private set; }

        public string UndoKey { get; private set; }

        public object BackgroundLogic { get; private set; }

        public IEnumerable<T> GetFrames<T>() => new object[] { m_EditorFrame }.Concat(ViewFrames).OfType<T>();

        public void BeginInit() => Initializing = true;

        public void EndInit() => Initializing = false;

        public IFrame Show(string viewId, object payload)
        {
            if (ViewManagerStandIn.IsDefined(viewId))
            {
                return ShowDefined(viewId, payload);
            }
            var view = (IView)WorkingContext.DlcManager.Load(viewId);
            var frame = ViewFrames.FirstOrDefault(f => f.Id == viewId);
            if (frame == null)
            {
                frame = new ViewFrame(viewId, m_EditorFrame) { Visible = true, View = view, WorkingContext = WorkingContext };
                ViewFrames.Add(frame);
            }
            view.SetPayload(payload);
            view.ShowIn(frame);
            return frame;
        }

        public void RegisterUndoSupport(string undoKey, MultiLanguageString caption, string commandId, IList commandObjects, object argument) => UndoKey = undoKey;

        public void RegisterEditorBackgroundLogic(object backgroundLogic) => BackgroundLogic = backgroundLogic;

        /// <summary>The domain logic of each view frame shown from a view definition.</summary>
        public Dictionary<ViewFrame, IViewDomainLogic> DomainLogics { get; } = new Dictionary<ViewFrame, IViewDomainLogic>();

        /// <summary>
        /// Shows a view the host's view definitions name (see <see cref="ViewManagerStandIn.DefineView"/>): a view of
        /// the defined class and, where one is defined, its domain logic, both new for the frame; the domain logic gets
        /// the payload and the view.
        /// </summary>
        private IFrame ShowDefined(string viewId, object payload)
        {
            var view = (IView)CreateDlc(ViewManagerStandIn.ViewClassOf(viewId));
            string logicClass = ViewManagerStandIn.DomainLogicOf(viewId);
            var logic = logicClass == null ? null : (IViewDomainLogic)CreateDlc(logicClass);
            var frame = new ViewFrame(viewId, m_EditorFrame) { Visible = true, View = view, WorkingContext = WorkingContext };
            ViewFrames.Add(frame);
            if (logic != null)
            {
                DomainLogics[frame] = logic;
                view.GetType().GetProperty("ViewDomainLogic")?.SetValue(view, logic as IServiceProvider);
                logic.SetPayload(payload);
            }
            view.SetPayload(payload);
            view.ShowIn(frame);
            logic?.SetView(view);
            return frame;
        }

        private IDlc CreateDlc(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className, false)).FirstOrDefault(t => t != null)
                ?? throw new ArgumentException("No class " + className);
            var dlc = (IDlc)Activator.CreateInstance(type, true);
            dlc.Attach(WorkingContext);
            dlc.PostAttach();
            return dlc;
        }

        /// <summary>The undo support registered by its parameters (one object).</summary>
        public object UndoParameters { get; private set; }

        public void RegisterUndoSupport(object undoParameters) => UndoParameters = undoParameters;

        /// <summary>Closes the editor: its view frames, then its editor frame.</summary>
        public void Close()
        {
            foreach (ViewFrame frame in ViewFrames.ToList())
            {
                frame.Close();
            }
            m_EditorFrame.Close();
        }

        private class Frame : IEditorFrame, IPathNavigator
        {
            private readonly EditorFrameGroup m_Group;

            public Frame(EditorFrameGroup group)
            {
                m_Group = group;
            }

            public string Id => "EditorFrame";

            public IFrame ParentFrame => null;

            public EditorState EditorState { get; set; }

            public MultiLanguageString ShortCaption { get; set; }

            public bool Active { get; private set; }

            public LayoutBehavior LayoutBehavior { get; } = new LayoutBehavior { Layout = LayoutStyle.TreeView };

            public event EventHandler Closed;

            public void Activate(bool activate) => Active = activate;

            public void Close() => Closed?.Invoke(this, EventArgs.Empty);

            public bool IsOpenedInLocalSession() => false;

            public void RemoveMultiuserBannerPage() { }

            public IEnumerable<T> GetChildFramesRecursive<T>() => m_Group.ViewFrames.OfType<T>();

            public void Create(IBrowsable browsable) { }

            public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

            /// <summary>The editor's frame shows no control of its own.</summary>
            public System.Windows.Forms.Control FrameControl => null;

        public bool IsClosed { get; set; }
        }
    }
}
