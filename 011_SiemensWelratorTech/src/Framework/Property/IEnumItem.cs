using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// One item of an enumeration property: its value and its display text.
  /// </summary>
  public interface IEnumItem
  {
    object Value { get; }

    MultiLanguageString DisplayText { get; }
  }
}
