// Part of the stand-in for the host framework.
using System.Collections.Generic;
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
            var view = (IView)WorkingContext.DlcManager.Load(ViewManagerStandIn.IsDefined(viewId) ? ViewManagerStandIn.ViewClassOf(viewId) : viewId);
            var frame = new DialogFrame(viewId) { Visible = true, View = view, WorkingContext = WorkingContext };
            Frames.Add(frame);
            view.SetPayload(payload);
            view.ShowIn(frame);
            return frame;
        }
    }
}
