/*
 * Creates the position-limits control and shows either its linear or its rotary limit group box,
 * depending on the axis type configuration property. The handler is subscribed to that property's
 * changes and is also called once directly, so the first display matches the current value.
 */
using System;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
	internal class PositionLimitsView : TfpAbstractViewDlc<ucPositionLimits>
	{
		private ucPositionLimits m_Control;
		private IPropertyAdapter m_AxisType;		

		#region protected methods

		protected override ucPositionLimits CreateViewControlTfpClient()
		{
			m_Control = base.CreateViewControlTfpClient();

			m_AxisType = DomainClass.GetPublicProperty("Ax.AxisType?Configuration")
				.GetPropertyAdapter(TfpPropertyAspect.Value);
			// m_Control must already be assigned before this subscription and the call below,
			// because the handler writes to its group boxes.
			m_AxisType.PropertyChanged += AxisTypeChanged;
			AxisTypeChanged(this, new PropertyAdapterUpdateEventArgs());		

			return m_Control;
		}

		private void AxisTypeChanged(object sender, PropertyAdapterUpdateEventArgs args)
		{
			// Only a boxed true selects rotary; false, null or any other value shows the linear
			// group.
			bool axisTypeRadial = true.Equals(m_AxisType.PropertyValue);
			m_Control.groupBoxAxisLinear.Visible = !axisTypeRadial;
			m_Control.groupBoxAxisRotary.Visible = axisTypeRadial;
		}
		#endregion

		#region public methods

		public override bool ViewPrintAllowed()
		{
			return true;
		}
		#endregion
	}
}
