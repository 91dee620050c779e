using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
    /// <summary>
    /// Implementation of the control on the dialog
    /// </summary>
    class ManipulatedValueView : ConfigurationAbstractViewDlc<ManipulatedValue>
    {
        #region Fields

        #endregion

        #region Ctor

        /// <summary>
        /// c'tor
        /// </summary>
        public ManipulatedValueView()
            : base()
        {

        }

        #endregion

    }
}
