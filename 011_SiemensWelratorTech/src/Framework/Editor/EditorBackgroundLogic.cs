using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Lives as long as an open editor and keeps the domain class of its technology object (the
  /// editor frame group registers it).
  /// </summary>
  public class EditorBackgroundLogic
  {
    public EditorBackgroundLogic(DomainClass domainClass)
    {
      DomainClass = domainClass;
    }

    public DomainClass DomainClass { get; }
  }
}
