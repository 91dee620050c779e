using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.ExpertList.Interfaces
{
  /// <summary>
  /// The rows of the expert list (the parameter list of a technology object's data).
  /// </summary>
  public interface IExlGridDataSource
  {
    IList<string> RowNames { get; }

    /// <summary>Moves a row of the hierarchy to the given distance below the reference row.</summary>
    void MoveInHierarchy(string hierarchyIdentifier, object property, object reference, int relativeDistance);

    /// <summary>Adds a row to the hierarchy at the given distance below the reference row (a second time when duplicateEntry).</summary>
    void AddToHierarchy(string hierarchyIdentifier, object property, object reference, int relativeDistance, bool duplicateEntry);
  }
}
