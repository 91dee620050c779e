// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlock
    {
        IFeedbackContext FeedbackContext { get; }
        object TargetContext { get; }

        bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute);
    }
}
