/*
 * Reads two design-time axis configuration properties and checks the encoder type each time the
 * view becomes visible. CreateViewControlTfpClient takes the control from the base class and sets
 * up both property adapters, so it must run before OnVisibleChanged uses these fields. When the
 * encoder check matches, the homing motor panel is disabled and a message box shows the input
 * module type.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.EasyMotionControl.Editor;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    internal class HomingTestView : WrapViewDlc<Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ucReferenceAxis>
    {
        private ucReferenceAxis m_Control;
        IPropertyAdapter inputModuleType;
        IPropertyAdapter encoderType;

        protected override Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ucReferenceAxis CreateViewControlTfpClient()
        {
            m_Control = base.CreateViewControlTfpClient();
            inputModuleType = DomainClass.GetPublicProperty("Ax.InputModuleType?Configuration").GetPropertyAdapter(TfpPropertyAspect.Design);
            encoderType = DomainClass.GetPublicProperty("Ax.EncoderType?Configuration").GetPropertyAdapter(TfpPropertyAspect.Design);
            return m_Control;
        }

        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();
            if (this.ViewFrame.Visible == true)
            {
                // Static object.Equals matches a boxed false or that literal string; any other
                // value leaves the panel unchanged.
                if (Equals(encoderType.PropertyValue, false) || Equals(encoderType.PropertyValue, "???"))
                {
                    // Nothing in this view re-enables the panel.
                    m_Control.DisableHomingForIncrementalEncoder();

                    FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_ReferenceAxisAdditionalMessage",
                    "ReferenceTestMessageBoxTitle", Automation.CommonServices.DisplayStrategy.MessageBox, new Automation.CommonServices.MessageCellParameters(null, new MultiLanguageString((string)this.inputModuleType.PropertyValue)));
                }
            }
        }


    }
}
