/*
 * Yields the parameter display infos that belong to a given core object.
 */
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.TmBase.GlobalSearch
{
  internal interface IParameterDisplayInfosProvider
  {
    IEnumerable<IParameterDisplayInfo> GetParameters(ICoreObject coreObject);
  }
}
