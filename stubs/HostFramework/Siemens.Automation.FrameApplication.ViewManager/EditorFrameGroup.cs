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
            var view = (IView)WorkingContext.DlcManager.Load(viewId);
            var frame = ViewFrames.FirstOrDefault(f => f.Id == viewId);
            if (frame == null)
            {
                frame = new ViewFrame(viewId, m_EditorFrame) { Visible = true, View = view };
                ViewFrames.Add(frame);
            }
            view.SetPayload(payload);
            view.ShowIn(frame);
            return frame;
        }

        public void RegisterUndoSupport(string undoKey, MultiLanguageString caption, string commandId, IList commandObjects, object argument) => UndoKey = undoKey;

        public void RegisterEditorBackgroundLogic(object backgroundLogic) => BackgroundLogic = backgroundLogic;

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

        public bool IsClosed { get; set; }
        }
    }
}
