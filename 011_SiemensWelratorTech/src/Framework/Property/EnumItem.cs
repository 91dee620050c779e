using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// An enumeration item given by its value and display text.
  /// </summary>
  public class EnumItem : IEnumItem
  {
    public EnumItem(object value, MultiLanguageString displayText)
    {
      Value = value;
      DisplayText = displayText;
    }

    public object Value { get; }

    public MultiLanguageString DisplayText { get; }

    public override string ToString()
    {
      return DisplayText != null ? DisplayText.ToString() : (Value != null ? Value.ToString() : string.Empty);
    }
  }
}
