using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.ExpertList.Interfaces
{
  /// <summary>
  /// Served by a domain class whose parameters the expert list (the parameter grid of the
  /// object) shows: which objects it supports, the texts of its columns and parameters, its
  /// functional views and which data-block members are visible.
  /// </summary>
  public interface IExpertList
  {
    bool IsSupported(ICoreObject coreObject);

    MultiLanguageString GetColumnHeaderToolTip(string columnHeader);

    MultiLanguageString GetColumnHeaderHelpId(string columnHeader);

    MultiLanguageString GetParameterToolTip(ITfpProperty property, DomainClass domainClass);

    MultiLanguageString GetParameterHelpId(ITfpProperty property, DomainClass domainClass);

    IList<string> GetFunctionalViewIds(ICoreObject coreObject);

    IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId);

    bool IsDbPropertyVisible(ICoreObject coreObject, string propertyName);

    bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject);

    /// <summary>
    /// Called when the expert list of the object was built.
    /// </summary>
    void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource);

    /// <summary>
    /// Called when a hierarchy (a functional view) of the expert list was built.
    /// </summary>
    void OnHierarchyCreated(string hierarchyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource);
  }

  /// <summary>
  /// The rows of the expert list, by hierarchy: a row shows a property; rows can be moved or
  /// added relative to the row of a reference property.
  /// </summary>
  public interface IExlGridDataSource
  {
    /// <summary>
    /// The properties of the hierarchy's rows, in order.
    /// </summary>
    IList<IPropertyAdapter> GetHierarchy(string hierarchyIdentifier);

    /// <summary>
    /// Moves the row of the property to <paramref name="relativeDistance"/> rows after the row of
    /// the reference (before it when negative).
    /// </summary>
    void MoveInHierarchy(string hierarchyIdentifier, IPropertyAdapter property, IPropertyAdapter reference, int relativeDistance);

    /// <summary>
    /// Adds a row of the property <paramref name="relativeDistance"/> rows after the row of the
    /// reference; with <paramref name="duplicateEntry"/> a row the property has elsewhere stays.
    /// </summary>
    void AddToHierarchy(string hierarchyIdentifier, IPropertyAdapter property, IPropertyAdapter reference, int relativeDistance, bool duplicateEntry);
  }

  /// <summary>
  /// The rows of an expert list, kept in memory.
  /// </summary>
  public class ExlGridDataSource : IExlGridDataSource
  {
    private readonly Dictionary<string, List<IPropertyAdapter>> m_Hierarchies = new Dictionary<string, List<IPropertyAdapter>>();

    public IList<IPropertyAdapter> GetHierarchy(string hierarchyIdentifier)
    {
      List<IPropertyAdapter> rows;
      if (!m_Hierarchies.TryGetValue(hierarchyIdentifier, out rows))
      {
        rows = new List<IPropertyAdapter>();
        m_Hierarchies.Add(hierarchyIdentifier, rows);
      }
      return rows;
    }

    public void MoveInHierarchy(string hierarchyIdentifier, IPropertyAdapter property, IPropertyAdapter reference, int relativeDistance)
    {
      var rows = GetHierarchy(hierarchyIdentifier);
      if (property == null || !rows.Remove(property))
      {
        return;
      }
      Insert(rows, property, reference, relativeDistance);
    }

    public void AddToHierarchy(string hierarchyIdentifier, IPropertyAdapter property, IPropertyAdapter reference, int relativeDistance, bool duplicateEntry)
    {
      if (property == null)
      {
        return;
      }
      var rows = GetHierarchy(hierarchyIdentifier);
      if (!duplicateEntry)
      {
        rows.Remove(property);
      }
      Insert(rows, property, reference, relativeDistance);
    }

    private static void Insert(IList<IPropertyAdapter> rows, IPropertyAdapter property, IPropertyAdapter reference, int relativeDistance)
    {
      var index = reference == null ? -1 : rows.IndexOf(reference);
      if (index < 0)
      {
        rows.Add(property);
        return;
      }
      var position = index + relativeDistance;
      rows.Insert(position < 0 ? 0 : position > rows.Count ? rows.Count : position, property);
    }
  }
}
