/*
 * Reports every central device as clean: IsClean ignores the device, the reference objects and the
 * timestamp and always returns true.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CleanChecker
{
	internal class ServerInterfaceCleanChecker : DlcBase, ICleanChecker
	{
		public bool IsClean(ICoreObject centralDevice, IEnumerable<ObjectId> referenceObjects, DateTime timestamp)
		{
			return true;
		}
	}
}
