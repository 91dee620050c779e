/*
 * Builds on request a read-only, memory-only property whose name ends in the on/offline suffix. It
 * shows the online sibling's value while the owner is monitoring and the configuration sibling's
 * value otherwise. It returns null for other names or when neither sibling exists, which lets the
 * caller try other providers. The dependencies it adds recalculate the value when monitoring or
 * either existing sibling changes.
 */
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// Creates the mode-dependent view "name?OnOffline" of a parameter: the online value while the
  /// object is monitored, the configured value otherwise.
  /// </summary>
  public class ModePropertyFactory : IPropertyProvider
  {
    private readonly DomainClass m_Owner;

    public ModePropertyFactory(DomainClass owner)
    {
      m_Owner = owner;
    }

    public ITfpProperty CreateProperty(string name, DomainClass owner)
    {
      if (!name.EndsWith(ConstHelper.BindingOnOffline))
      {
        return null;
      }
      string baseName = name.Substring(0, name.Length - ConstHelper.BindingOnOffline.Length);
      ITfpProperty online = m_Owner.GetPublicProperty(baseName + ConstHelper.BindingOnline);
      ITfpProperty offline = m_Owner.GetPublicProperty(baseName + ConstHelper.BindingConfiguration);
      // One missing sibling is allowed: in that mode the value is null. For example, with only the
      // configuration sibling present, monitoring gives null.
      if (online == null && offline == null)
      {
        return null;
      }
      var onOffline = new VolatileProperty<object>(name, m_Owner);
      onOffline.ValueCalculator = () => m_Owner.IsMonitoring.Value ? online?.Value : offline?.Value;
      onOffline.ReadOnlyCalculator = () => true;
      // The monitoring flag picks the branch, so toggling it must recalculate the value even when
      // neither sibling changed.
      onOffline.CreateCalcDepTo(m_Owner.IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value);
      if (online != null)
      {
        onOffline.CreateCalcDepTo(online).AddReason(TFPPs.Value, TFPPs.Value);
      }
      if (offline != null)
      {
        onOffline.CreateCalcDepTo(offline).AddReason(TFPPs.Value, TFPPs.Value);
      }
      return onOffline;
    }
  }
}
