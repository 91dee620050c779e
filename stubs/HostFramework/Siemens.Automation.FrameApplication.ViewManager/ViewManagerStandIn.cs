// Part of the stand-in for the host framework.
using System;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>
    /// The view manager: makes the frame group of an editor. The frame group shows a view by loading
    /// its DLC, putting it into a visible view frame and handing it the payload.
    /// </summary>
    public class ViewManagerStandIn : StandInDlc, IViewManager
    {
        private readonly List<EditorFrameGroup> m_Groups = new List<EditorFrameGroup>();

        /// <summary>The frame groups made so far (one per opened editor).</summary>
        public IList<EditorFrameGroup> FrameGroups => m_Groups;

        public IEditorFrameGroup CreateEditorFrameGroup()
        {
            var group = new EditorFrameGroup(WorkingContext);
            m_Groups.Add(group);
            return group;
        }

        public IViewManager GetViewManagerForOnlineReadonlyAwareEditorsV14Hack() => this;

        /// <summary>The dialog frame groups made so far.</summary>
        public IList<DialogFrameGroup> DialogGroups { get; } = new List<DialogFrameGroup>();

        public IFrameGroup CreateFrameGroup(object p0)
        {
            var group = new DialogFrameGroup(WorkingContext);
            DialogGroups.Add(group);
            return group;
        }

        private static readonly Dictionary<string, Tuple<string, string>> s_Views = new Dictionary<string, Tuple<string, string>>();

        /// <summary>Defines a view id as the host's view definitions do: the class of its view and of its domain logic (null for none).</summary>
        public static void DefineView(string viewId, string viewClass, string domainLogicClass) => s_Views[viewId] = Tuple.Create(viewClass, domainLogicClass);

        public static bool IsDefined(string viewId) => viewId != null && s_Views.ContainsKey(viewId);

        public static string ViewClassOf(string viewId) => s_Views[viewId].Item1;

        public static string DomainLogicOf(string viewId) => s_Views[viewId].Item2;

        private static readonly Dictionary<string, string[]> s_Editors = new Dictionary<string, string[]>();

        /// <summary>Defines an editor as the host's editor definitions do: the ids of the views it shows.</summary>
        public static void DefineEditor(string editorId, IEnumerable<string> viewIds) => s_Editors[editorId] = viewIds.ToArray();

        public IList<string> GetEditorViewIds(string editorId) => s_Editors.TryGetValue(editorId, out string[] viewIds) ? viewIds : new string[0];
    }
}
