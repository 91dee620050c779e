// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
namespace Siemens.Automation.ObjectFrame.BusinessLogic
{
    public interface IBusinessLogicObjectFactory
    {
        IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie);
    }
}
