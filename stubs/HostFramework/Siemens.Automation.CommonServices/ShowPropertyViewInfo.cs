// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    /// <summary>What the inspector is asked to show: the property tab and the selection (a property) in it.</summary>
    public class ShowPropertyViewInfo
    {
        /// <summary>The key of the info among the arguments of a command Application.ShowProperties.</summary>
        public const string ArgumentKey = "ShowPropertyViewInfo";

        public ShowPropertyViewInfo(object tabId, object selectionInfo)
        {
            TabId = tabId;
            SelectionInfo = selectionInfo;
        }

        public object TabId { get; }

        public object SelectionInfo { get; }
    }
}
