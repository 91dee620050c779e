/*
 * Gives the feedback texts lazily: one resource manager is created on first use, and each text
 * property then looks up its own key on every read.
 */
namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The feedback texts of the part (messages and their titles), read by the feedback service under
    /// the resource base name "Siemens.Welrator.Evvaza.Communications.Feedback".
    /// </summary>
    internal class Communications_Feedback
    {
        /// <summary>
        /// Null until ResourceManager is first read; it then holds the one manager all the text
        /// properties share.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Siemens.Welrator.Evvaza.Communications.Feedback", typeof(Communications_Feedback).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Title_LibVersionChanged
        {
            // GetString looks the key up for the current UI culture, falling back to the neutral
            // resources, and returns null when no such key exists.
            get { return ResourceManager.GetString("Title_LibVersionChanged"); }
        }

        internal static string OucLibChangedMsg
        {
            get { return ResourceManager.GetString("OucLibChangedMsg"); }
        }

        internal static string ModBusLibChangedMsg
        {
            get { return ResourceManager.GetString("ModBusLibChangedMsg"); }
        }
    }
}
