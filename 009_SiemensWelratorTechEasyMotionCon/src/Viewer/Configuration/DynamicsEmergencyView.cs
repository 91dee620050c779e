using Siemens.Automation.Multiuser;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
  /// <summary>
  /// View for the emergency ramp configuration
  /// </summary>
  internal class DynamicsEmergencyView : TfpAbstractViewDlc<UCDynamicsEmergencyRamp>
  {
    /// <summary>
    /// determines whether the view can be printed
    /// </summary>
    /// <returns></returns>
    public override bool ViewPrintAllowed()
    {
      // Returning true lets this page be included when the editor is printed, with no condition on
      // the axis or its values.
      return true;
    }
  }
}
