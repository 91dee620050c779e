/*
 * Keeps a property's value in memory only. The untyped class records the derivation, the
 * information and the default, and stores the initial value only when there is one. The generic
 * class fixes the value type to T through its constructors and gives typed views of Value,
 * ValueBeforeUpdate and DefaultValue; each returns default(T) where the base holds nothing of type
 * T.
 */
using System;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property whose value lives only in memory, for screen state and calculated values; it
  /// is not written to the object's data.
  /// </summary>
  public class VolatileProperty : TfpProperty
  {
    public VolatileProperty(string propertyName, DomainClass owner, Type valueType, object initialValue, Derivation derivation, TfpPropertyInformation information)
      : base(propertyName, propertyName, owner, valueType)
    {
      Derivation = derivation;
      Information = information;
      DefaultValue = initialValue;
      // A null initial value is not stored; it is still kept as DefaultValue.
      if (initialValue != null)
      {
        StoreValue(initialValue);
      }
    }
  }

  /// <summary>
  /// A volatile property with a value of type T.
  /// </summary>
  public class VolatileProperty<T> : VolatileProperty
  {
    /// <summary>
    /// Passes null as the initial value, so the property starts without a stored value.
    /// </summary>
    public VolatileProperty(string propertyName, DomainClass owner)
      : base(propertyName, owner, typeof(T), null, Derivation.Normal, TfpPropertyInformation.None)
    {
    }

    public VolatileProperty(string propertyName, DomainClass owner, T initialValue)
      : base(propertyName, owner, typeof(T), initialValue, Derivation.Normal, TfpPropertyInformation.None)
    {
    }

    public VolatileProperty(string propertyName, DomainClass owner, T initialValue, Derivation derivation)
      : base(propertyName, owner, typeof(T), initialValue, derivation, TfpPropertyInformation.None)
    {
    }

    public VolatileProperty(string propertyName, DomainClass owner, T initialValue, TfpPropertyInformation information)
      : base(propertyName, owner, typeof(T), initialValue, Derivation.Normal, information)
    {
    }

    public new T Value
    {
      // Without a stored value this returns default(T) instead of casting, so a
      // VolatileProperty<int> with no value reads 0.
      get { return HasValue ? (T)base.Value : default(T); }
      set { SetValue(value); }
    }

    /// <summary>
    /// The pattern match turns a null or differently typed earlier value into default(T) rather
    /// than throwing.
    /// </summary>
    public new T ValueBeforeUpdate => base.ValueBeforeUpdate is T value ? value : default(T);

    public new T DefaultValue
    {
      get { return base.DefaultValue is T value ? value : default(T); }
      set { base.DefaultValue = value; }
    }


    /// <summary>
    /// Lets the property stand where a T is expected; it reads Value, so a property without a value
    /// converts to default(T).
    /// </summary>
    public static implicit operator T(VolatileProperty<T> property)
    {
      return property.Value;
    }
  }
}
