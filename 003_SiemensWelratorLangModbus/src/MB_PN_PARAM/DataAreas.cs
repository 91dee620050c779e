/*
 * Places DataAreas_Controll in a framework view and reports that the view may always be printed.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Editor;
 
namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
  class DataAreas : TfpAbstractViewDlc<DataAreas_Controll>
  {
    public override bool ViewPrintAllowed() 
    {
      return true;
    }
  }
}
