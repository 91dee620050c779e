/*
 * Builds the monitors view control and keeps its linear and rotary axis group boxes in step with
 * the axis-type property. Exactly one of the two boxes is visible at a time, and it changes
 * whenever the property adapter raises PropertyChanged.
 */
using System;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Editor;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    internal class MonitorsView : TfpAbstractViewDlc<UCMonitors>
    {
        protected override UCMonitors CreateViewControlTfpClient()
        {
            // The control must be stored before the initial AxisTypeChanged call, which writes to
            // its group boxes.
            m_Control = base.CreateViewControlTfpClient();

            m_AxisType = this.DomainClass.GetPublicProperty("Ax.AxisType?Configuration")
                .GetPropertyAdapter(TfpPropertyAspect.Value);
            m_AxisType.PropertyChanged += new EventHandler<PropertyAdapterUpdateEventArgs>(AxisTypeChanged);

            // Sets the initial visibility, because PropertyChanged fires only on later changes.
            AxisTypeChanged(this, new PropertyAdapterUpdateEventArgs());
            return m_Control;
        }

        private void AxisTypeChanged(object sender, PropertyAdapterUpdateEventArgs args)
        {
            // Only a boxed true counts as rotary, so null or any non-boolean value shows the
            // linear box.
            bool isRotAxis = true.Equals(m_AxisType.PropertyValue);
            m_Control.groupBoxAxisLinear.Visible = !isRotAxis;
            m_Control.groupBoxAxisRotary.Visible = isRotAxis;
        }

        public override bool ViewPrintAllowed()
        {
            return true;
        }

        private UCMonitors m_Control;
        private IPropertyAdapter m_AxisType;
    }
}
