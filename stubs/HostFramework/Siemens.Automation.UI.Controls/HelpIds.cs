// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    /// <summary>The help ids of the online help; the stand-in has no help, so an id stands for itself.</summary>
    public static class HelpIds
    {
        public static string GetHelpId(string id)
        {
            return id;
        }
    }
}
