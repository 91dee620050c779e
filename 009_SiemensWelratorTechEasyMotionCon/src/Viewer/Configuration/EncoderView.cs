using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    /// <summary>
    /// Mediator view for Encoder
    /// </summary>
    class EncoderView : TfpAbstractViewDlc<ucEncoder>
    {
        /// <summary>
        /// Method which returns if print is allowed for the encoder view
        /// </summary>
        /// <returns></returns>
        public override bool ViewPrintAllowed()
        {
            // Printing is always allowed for this view; the base editor view decides how the
            // hosted ucEncoder panel is rendered on the printed page.
            return true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EncoderView()
        {
        }
    }
}
