using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    /// <summary>
    /// View class for <see cref="ManipulatedValue"/>.
    /// The constructor can be modified, but otherwise the class must not be changed.
    /// </summary>
    internal class ManipulatedValueView : ConfigurationAbstractViewDlc<ManipulatedValue>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ManipulatedValueView()
            : base()
        {
            
        }
    }
}
