using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
	/// <summary>
	/// Interface class for a DLC for the technology object inside the associated view.
	/// </summary>
	internal class Connection_1A : TfpAbstractViewDlc<Connection_1A_Control>
	{
		/// <see cref="TfpAbstractViewDlc{TfpAssignIpAddress_Control}.ViewPrintAllowed()" />
		public override bool ViewPrintAllowed()
		{
			// Printing is always allowed for this connection view.
			return true;
		}
	}
}
