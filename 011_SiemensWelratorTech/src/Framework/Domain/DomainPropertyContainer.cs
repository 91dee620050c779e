using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The public properties of a domain class, as the host's views and pages see them: a property
  /// adapter for each name the domain class resolves (its public properties and what its property
  /// factories derive from them).
  /// </summary>
  internal class DomainPropertyContainer : IPropertyContainer, IEnumerable<ITfpProperty>
  {
    private readonly DomainClass m_Owner;
    private readonly IDictionary<string, ITfpProperty> m_Properties;
    private readonly Dictionary<string, PropertyAdapter> m_Adapters = new Dictionary<string, PropertyAdapter>();

    public DomainPropertyContainer(DomainClass owner, IDictionary<string, ITfpProperty> properties)
    {
      m_Owner = owner;
      m_Properties = properties;
    }

    public event EventHandler ObjectChanged;

    public IList<string> Properties => m_Properties.Keys.ToList();

    public IPropertyAdapter this[string name]
    {
      get
      {
        PropertyAdapter adapter;
        if (name == null)
        {
          return null;
        }
        if (!m_Adapters.TryGetValue(name, out adapter))
        {
          ITfpProperty property = m_Owner.ResolveProperty(name);
          if (property == null)
          {
            return null;
          }
          adapter = new PropertyAdapter(name, property, m_Owner);
          adapter.PropertyChanged += (sender, args) => ObjectChanged?.Invoke(m_Owner, EventArgs.Empty);
          m_Adapters.Add(name, adapter);
        }
        return adapter;
      }
    }

    public IEnumerator<ITfpProperty> GetEnumerator() => m_Properties.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// A property of the domain class under the name it was asked for.
    /// </summary>
    private class PropertyAdapter : IPropertyAdapter
    {
      private readonly ITfpProperty m_Property;
      private readonly DomainClass m_Owner;

      public PropertyAdapter(string name, ITfpProperty property, DomainClass owner)
      {
        PropertyName = name;
        m_Property = property;
        m_Owner = owner;
        m_Property.Changed += (sender, args) =>
          PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(true, (args.Parts & (TFPPs.Value | TFPPs.Text)) != 0));
      }

      public object PropertyValue
      {
        get { return m_Property.Value; }
        set
        {
          if (ReadOnly)
          {
            throw new InvalidOperationException("The property " + PropertyName + " is read-only.");
          }
          SetValueWithoutCommand(value);
        }
      }

      public TypeConverter TypeConverter => TypeDescriptor.GetConverter(m_Property.Type);

      public object TypeEditor => null;

      public bool ReadOnly => m_Owner.ReadOnly || m_Property is ToConstantProperty<string>;

      public bool Browsable => true;

      public bool Enable => (m_Property as ICalculatedProperty)?.Enable ?? true;

      public string PropertyName { get; }

      public object PropertyOwner => m_Owner;

      public Type PropertyType => m_Property.Type;

      public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

      public void SetValueWithoutCommand(object value)
      {
        Type type = Nullable.GetUnderlyingType(m_Property.Type) ?? m_Property.Type;
        m_Property.Value = value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
      }

      public object GetService(Type serviceType)
      {
        if (serviceType == typeof(IErrorInfo))
        {
          return (m_Property as ICalculatedProperty)?.ErrorInfo;
        }
        return (m_Property as IServiceProvider)?.GetService(serviceType);
      }
    }
  }
}
