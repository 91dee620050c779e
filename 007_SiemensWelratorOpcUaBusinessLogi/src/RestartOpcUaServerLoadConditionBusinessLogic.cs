/*
 * Enables only the condition named OpcUaServerRestartRequiredLoadCondition, calling AddMessage on
 * the helper first, and hides every other name; DoAction always returns Ok without acting, and
 * Dispose releases nothing.
 */
#region Using

using System;

using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic.Common.Online.LoadCondition
{
  class RestartOpcUaServerLoadConditionBusinessLogic : ILoadCondition
  {
    SetConditionStatus ILoadCondition.SetCondition
			(string conditionName, ILoadConnection loadConnection, ILoadConditionHelper loadConditionHelper, NameObjectCollection args)
		{
		// The comparison is ordinal and case-sensitive, and a null conditionName throws
		// NullReferenceException here.
		if (conditionName.Equals("OpcUaServerRestartRequiredLoadCondition"))
		{
            loadConditionHelper.AddMessage();
			return SetConditionStatus.Enable;
		}
        else
        {
            return SetConditionStatus.NotVisible;
        }
    }

    DoActionStatus ILoadCondition.DoAction(
      string conditionName,
      ILoadConnection loadConnection,
      NameObjectCollection args)
    {
      return DoActionStatus.Ok;
    }

    void ILoadCondition.Dispose()
    {

    }
  }
}
