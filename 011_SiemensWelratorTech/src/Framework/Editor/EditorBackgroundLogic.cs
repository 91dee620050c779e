using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Runs in the background while a technology object's editor is open: holds the domain class the
  /// editor works on.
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
