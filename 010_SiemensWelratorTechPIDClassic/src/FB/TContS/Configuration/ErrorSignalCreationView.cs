using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    /// <summary>
    /// View class for <see cref="ErrorSignalCreation"/>.
    /// The constructor can be modified, but otherwise the class must not be changed.
    /// </summary>
    internal class ErrorSignalCreationView : ConfigurationAbstractViewDlc<ErrorSignalCreation>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorSignalCreationView()
            : base()
        {
        }
    }
}
