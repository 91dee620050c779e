using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The property adapter a screen binds to: shows the property's GUI value and state and hands
  /// edits back to the property.
  /// </summary>
  public class TfpPropertyAdapter : IPropertyAdapter
  {
    private readonly TfpProperty m_Property;

    public TfpPropertyAdapter(TfpProperty property)
    {
      m_Property = property;
    }

    public ITfpProperty Property => m_Property;

    public object PropertyValue
    {
      get { return m_Property.GuiValue; }
      set { m_Property.SetValue(value); }
    }

    public TypeConverter TypeConverter => null;

    public object TypeEditor => null;

    public bool ReadOnly => m_Property.ReadOnly;

    public bool Browsable => true;

    public bool Enable => m_Property.Enable;

    public string PropertyName => m_Property.PropertyName;

    public object PropertyOwner => m_Property.Owner;

    public Type PropertyType => m_Property.ValueType;

    public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

    public void SetValueWithoutCommand(object value)
    {
      m_Property.SetValue(value);
    }

    public object GetService(Type serviceType)
    {
      if (serviceType.IsInstanceOfType(m_Property))
      {
        return m_Property;
      }
      return m_Property.GetService(serviceType);
    }

    internal void RaisePropertyChanged()
    {
      PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(true, true));
    }
  }
}
