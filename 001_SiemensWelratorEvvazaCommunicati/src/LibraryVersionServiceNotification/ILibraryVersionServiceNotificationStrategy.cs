
namespace Siemens.Welrator.Evvaza.Communications.LibraryVersionServiceNotification
{
    /// <summary>
    /// Told the new and previous display version of a library when its version changes.
    /// </summary>
    internal interface ILibraryVersionServiceNotificationStrategy
    {
        void LibraryVersionChanged(string displayVersion, string prevDisplayVersion);
    }
}
