/*
 * Editor view over DataAreas_Controll whose print check always answers true, so printing is
 * permitted.
 */
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    class DataAreas : TfpAbstractViewDlc<DataAreas_Controll>
    {

        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
