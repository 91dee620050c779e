using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// Creates the label property "name?PlainLabel" of a published property: its display name,
  /// enabled like the property itself.
  /// </summary>
  public class LabelPropertyFactory : IPropertyProvider
  {
    public const string LabelSuffix = "?PlainLabel";

    private readonly DomainClass m_Owner;

    public LabelPropertyFactory(DomainClass owner)
    {
      m_Owner = owner;
    }

    public ITfpProperty CreateProperty(string name, DomainClass owner)
    {
      if (!name.EndsWith(LabelSuffix))
      {
        return null;
      }
      ITfpProperty labelled = m_Owner.GetPublicProperty(name.Substring(0, name.Length - LabelSuffix.Length));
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
