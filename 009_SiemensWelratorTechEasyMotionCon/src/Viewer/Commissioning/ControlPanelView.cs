namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// Control panel view
    /// </summary>
    class ControlPanelView : Siemens.Welrator.Tech.EasyMotionControl.Editor.WrapViewDlc<ControlPanel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ControlPanelView()
            : base()
        {

        }
    }
}
