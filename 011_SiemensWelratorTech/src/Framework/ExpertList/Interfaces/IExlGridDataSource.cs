using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.ExpertList.Interfaces
{
  /// <summary>
  /// The rows of the expert list (the parameter list of a technology object's data).
  /// </summary>
  public interface IExlGridDataSource
  {
    IList<string> RowNames { get; }
  }
}
