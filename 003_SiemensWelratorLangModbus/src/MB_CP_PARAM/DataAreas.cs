/*
 * Hosts DataAreas_Controll as a tab view of the editor framework and allows that view to be
 * printed.
 */
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal class DataAreas : TfpAbstractViewDlc<DataAreas_Controll>
    {
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
