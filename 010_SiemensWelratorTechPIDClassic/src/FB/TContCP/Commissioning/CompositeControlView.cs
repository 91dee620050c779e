namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Commissioning
{
    /// <summary>
    /// View of Dlc named CompositeElement
    /// </summary>
    class CompositeControlView : CommissioningViewDlc<CompositeControl>
    {
        /// <summary>
        /// Unlike HeaderView, this view passes an empty string to the base constructor instead of a
        /// text key.
        /// </summary>
        public CompositeControlView()
            : base(false, string.Empty)
        {
        }
    }
}
