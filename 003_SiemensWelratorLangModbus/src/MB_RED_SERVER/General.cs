/*
 * Defines the General view as a TfpAbstractViewDlc over General_Control and always reports that
 * printing this view is allowed.
 */
using System;
using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
	/// <summary>
	/// Class General
	/// 
	/// </summary>
	[CLSCompliant(false)]
	internal class General : TfpAbstractViewDlc<General_Control>
	{
		public override bool ViewPrintAllowed()
		{
			return true;
		}
	}
}
