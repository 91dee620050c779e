/*
 * Adapts a domain class's published properties to a data binding container. Names come from the
 * owner in the order they were published. The indexer resolves each name through the owner's
 * lookup and then takes that property's Value adapter.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The published properties of a domain class as a property container: one value adapter
  /// per property name.
  /// </summary>
  public class TfpPropertyContainer : IPropertyContainer, IEnumerable<IPropertyAdapter>
  {
    private readonly DomainClass m_Owner;

    public TfpPropertyContainer(DomainClass owner)
    {
      m_Owner = owner;
    }

    public event EventHandler ObjectChanged;

    public IList<string> Properties => m_Owner.PublicPropertyNames;

    /// <summary>
    /// Null when nobody knows the name; a lookup may first create and publish the property, and a
    /// plain name can resolve to its "?Configuration" property.
    /// </summary>
    public IPropertyAdapter this[string name] => m_Owner.GetPublicProperty(name)?.GetPropertyAdapter(TfpPropertyAspect.Value);

    public IEnumerator<IPropertyAdapter> GetEnumerator()
    {
      foreach (string name in Properties)
      {
        yield return this[name];
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    internal void RaiseObjectChanged()
    {
      ObjectChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
