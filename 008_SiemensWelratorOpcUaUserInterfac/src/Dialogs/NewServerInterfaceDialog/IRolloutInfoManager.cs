/*
 * Shows tooltips and rollout tips on controls, and adds or removes messages and hints per sender
 * control; the Remove methods return a bool.
 */
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
  internal interface IRolloutInfoManager
  {
    void ShowToolTip(Control control, string message);

    void ShowRolloutTip(Control sender, string hintText);

    void HideRolloutTip();

    void AddMessage(Control sender, string message);

    bool RemoveMessage(Control sender);

    void AddHint(Control sender, string message);

    bool RemoveHint(Control sender);
  }
}
