// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>
    /// The view manager (DLC id Siemens.Automation.FrameApplication.ViewManager, registered by the
    /// host): creates the frame groups an editor opens its views in. Which domain logic drives a view
    /// is registered by the view's id, as the host's view definitions say.
    /// </summary>
    public class ViewManagerDlc : IDlc, IViewManager
    {
        public const string DlcId = "Siemens.Automation.FrameApplication.ViewManager";

        private static readonly Dictionary<string, Tuple<string, string>> s_Views = new Dictionary<string, Tuple<string, string>>();

        /// <summary>Registers the view manager under its host id.</summary>
        public static void Register()
        {
            DlcManager.Register(DlcId, typeof(ViewManagerDlc));
        }

        /// <summary>Defines a view id: the class of the view and that of its domain logic (null for none).</summary>
        public static void DefineView(string viewId, string viewClass, string domainLogicClass)
        {
            Register();
            s_Views[viewId] = Tuple.Create(viewClass, domainLogicClass);
        }

        /// <summary>The class of the view of an id: the defined one, else the id itself.</summary>
        public static string ViewClassOf(string viewId) => s_Views.TryGetValue(viewId, out var view) ? view.Item1 : viewId;

        /// <summary>The domain logic class of a view, null when the view has none.</summary>
        public static string DomainLogicOf(string viewId) => s_Views.TryGetValue(viewId, out var view) ? view.Item2 : null;

        /// <summary>The groups opened so far.</summary>
        public List<EditorFrameGroup> Groups { get; } = new List<EditorFrameGroup>();

        public dynamic CreateFrameGroup(params object[] args) => CreateEditorFrameGroup(args);

        public dynamic CreateEditorFrameGroup(params object[] args)
        {
            var group = new EditorFrameGroup(WorkingContext);
            Groups.Add(group);
            return group;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
