// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>
    /// The frames of one editor: each shown view is created with its domain logic, both get the
    /// payload, the domain logic gets the view, and the view's control is laid out in the frame.
    /// </summary>
    public class EditorFrameGroup : IEditorFrameGroup
    {
        private readonly IWorkingContext m_WorkingContext;

        public EditorFrameGroup(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        public List<EditorFrame> Frames { get; } = new List<EditorFrame>();

        public void BeginInit() { }

        public void EndInit() { }

        public void RegisterUndoSupport(object undoParameters) { }

        /// <summary>Shows the view of the id with the payload; null when no class of that name is loaded.</summary>
        public EditorFrame Show(string viewId, object payload)
        {
            var view = CreateDlc(ViewManagerDlc.ViewClassOf(viewId)) as IView;
            if (view == null)
            {
                return null;
            }
            string logicId = ViewManagerDlc.DomainLogicOf(viewId);
            var logic = logicId == null ? null : CreateDlc(logicId) as IViewDomainLogic;
            var frame = new EditorFrame(viewId, view, m_WorkingContext);
            dynamic dynamicView = view;
            try
            {
                dynamicView.ViewFrame = frame;
                dynamicView.ViewDomainLogic = logic as IServiceProvider;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                // a view without these members keeps none
            }
            logic?.SetPayload(payload);
            view.GetType().GetMethod("SetPayload", new[] { typeof(object) })?.Invoke(view, new[] { payload });
            logic?.SetView(view);
            frame.DomainLogic = logic;
            frame.FrameControl = view.Control;
            frame.FrameControl.Size = new System.Drawing.Size(900, 650);
            frame.FrameControl.PerformLayout();
            Frames.Add(frame);
            return frame;
        }

        public dynamic Close(params object[] args)
        {
            foreach (EditorFrame frame in Frames.ToList())
            {
                frame.Close();
            }
            return null;
        }

        public dynamic GetFrames(params object[] args) => Frames.ToList();

        public IList<T> GetFrames<T>() where T : class => Frames.OfType<T>().ToList();

        private IDlc CreateDlc(string id)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(id, false))
                .FirstOrDefault(t => t != null);
            if (type == null)
            {
                return null;
            }
            var dlc = Activator.CreateInstance(type, true) as IDlc;
            if (dlc != null && dlc.Attach(m_WorkingContext))
            {
                dlc.PostAttach();
            }
            return dlc;
        }
    }
}
