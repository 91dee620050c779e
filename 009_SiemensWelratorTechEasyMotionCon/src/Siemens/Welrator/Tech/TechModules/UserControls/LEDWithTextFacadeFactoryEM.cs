/*
 * Provides a single shared factory that wraps LEDWithTextEM controls in LEDWithTextFacadeEM. For
 * any other control it returns null.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.UserControls
{
    class LEDWithTextFacadeFactoryEM : ICustomFacadeFactory
    {
        public static LEDWithTextFacadeFactoryEM Instance
        {
            get
            {
                return s_Instance;
            }
        }

        /// <summary>
        /// The private constructor makes s_Instance, exposed through Instance, the only instance.
        /// </summary>
        private LEDWithTextFacadeFactoryEM()
        {
        }

        public IControlFacade ControlFacade(Control control, IPropertyAdapter propertyAdapter)
        {
            var ledWithText = control as LEDWithTextEM;
            if (ledWithText == null)
            {
                return null;
            }

            return new LEDWithTextFacadeEM(ledWithText);
        }

        /// <summary>
        /// The instance is created during type initialization, before Instance can first be read.
        /// </summary>
        private static readonly LEDWithTextFacadeFactoryEM s_Instance = new LEDWithTextFacadeFactoryEM();
    }
}
