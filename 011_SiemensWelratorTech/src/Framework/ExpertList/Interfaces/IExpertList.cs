using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.ExpertList.Interfaces
{
  /// <summary>
  /// What a technology object tells the expert list: tooltips and help ids of columns and
  /// parameters, functional views, hidden members and hooks when the list is built.
  /// </summary>
  public interface IExpertList
  {
    bool IsSupported(ICoreObject coreObject);

    MultiLanguageString GetColumnHeaderToolTip(string columnName);

    MultiLanguageString GetColumnHeaderHelpId(string columnName);

    MultiLanguageString GetParameterToolTip(ITfpProperty property, DomainClass domainClass);

    MultiLanguageString GetParameterHelpId(ITfpProperty property, DomainClass domainClass);

    IList<string> GetFunctionalViewIds(ICoreObject coreObject);

    IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId);

    bool IsDbPropertyVisible(ICoreObject coreObject, string propertyName);

    bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject);

    void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource);

    void OnHierarchyCreated(string hierachyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource);
  }
}
