using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// Creates the label property "name?PlainLabel" (or "name?Label") of a published property: its
  /// display name, enabled like the property itself.
  /// </summary>
  public class LabelPropertyFactory : IPropertyProvider
  {
    public const string LabelSuffix = "?PlainLabel";

    /// <summary>The other suffix the pages give a label; the same display name.</summary>
    public const string ShortLabelSuffix = "?Label";

    private readonly DomainClass m_Owner;

    public LabelPropertyFactory(DomainClass owner)
    {
      m_Owner = owner;
    }

    public ITfpProperty CreateProperty(string name, DomainClass owner)
    {
      string suffix = name.EndsWith(LabelSuffix) ? LabelSuffix : name.EndsWith(ShortLabelSuffix) ? ShortLabelSuffix : null;
      if (suffix == null)
      {
        return null;
      }
      ITfpProperty labelled = m_Owner.GetPublicProperty(name.Substring(0, name.Length - suffix.Length));
      if (labelled == null)
      {
        return null;
      }
      var label = new VolatileProperty<MultiLanguageString>(name, m_Owner);
      label.ValueCalculator = () => labelled.DisplayName;
      label.EnableCalculator = () => labelled.Enable;
      label.ReadOnlyCalculator = () => true;
      label.CreateCalcDepTo(labelled).AddReason(TFPPs.Value, TFPPs.Enable);
      return label;
    }
  }
}
