using System.Windows.Forms;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
    /// <summary>
    /// control implementing the communications connection property page
    /// </summary>
    public class CommPropertyViewControl : UserControl
    {
        #region Ctor

        /// <summary>
        /// ctor
        /// </summary>
        public CommPropertyViewControl()
        {
           
        }

        #endregion

    }
}
