// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>The frame group of a dialog: shows a view (by its class or its view definition) in a dialog frame.</summary>
    public class DialogFrameGroup : IFrameGroup
    {
        public DialogFrameGroup(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
        }

        public IWorkingContext WorkingContext { get; }

        public List<DialogFrame> Frames { get; } = new List<DialogFrame>();

        public dynamic Show(params object[] args) => Show(args[0] as string, args.Length > 1 ? args[1] : null);

        dynamic IFrameCreator.Show(object p0, object p1) => Show(p0 as string, p1);

        public DialogFrame Show(string viewId, object payload)
        {
            var view = (IView)(ViewManagerStandIn.IsDefined(viewId) ? NewView(ViewManagerStandIn.ViewClassOf(viewId)) : WorkingContext.DlcManager.Load(viewId));
            var frame = new DialogFrame(viewId) { Visible = true, View = view, WorkingContext = WorkingContext };
            Frames.Add(frame);
            view.SetPayload(payload);
            view.ShowIn(frame);
            return frame;
        }
        /// <summary>A view of a defined view id is new for each dialog frame, as the host's view definitions make it.</summary>
        private object NewView(string className)
        {
            System.Type type = System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className, false)).FirstOrDefault(t => t != null)
                ?? throw new System.ArgumentException("No class " + className);
            object view = System.Activator.CreateInstance(type, true);
            if (view is IDlc dlc && dlc.Attach(WorkingContext))
            {
                dlc.PostAttach();
            }
            return view;
        }
    }
}
