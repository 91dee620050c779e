using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Automation.ObjectFrame;

// Support for icon in useControl editing tree, always the axis icon.

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    class AxisPnvIconProvider : PnvIconProvider
    {
        public AxisPnvIconProvider() 
        {
            // The axis icon is used for every item, whatever the start item is.
            var startItemIco = EditorResource.ICO_PE_PresTOPosAxis;
            this.Init(startItemIco);
        }
    }
}
