/*
 * Hosts Connection_0A_Control as an editor view and reports that the view may be printed.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
    class Connection_0A : TfpAbstractViewDlc<Connection_0A_Control>
   {
      public override bool ViewPrintAllowed()
      {
         return true;
      }
    }
}
