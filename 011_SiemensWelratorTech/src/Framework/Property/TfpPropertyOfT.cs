/*
 * Gives a property a value of type T. It hides the untyped Value, ValueBeforeUpdate and
 * DefaultValue and returns default(T) where there is no value of that type.
 */
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property with a value of type T.
  /// </summary>
  public abstract class TfpProperty<T> : MultiValueBase
  {
    protected TfpProperty(string propertyName, string baseName, DomainClass owner)
      : base(propertyName, baseName, owner, typeof(T))
    {
    }

    public new T Value
    {
      get { return HasValue ? (T)base.Value : default(T); }
      set { SetValue(value); }
    }

    public new T ValueBeforeUpdate => base.ValueBeforeUpdate is T value ? value : default(T);

    public new T DefaultValue
    {
      get { return base.DefaultValue is T value ? value : default(T); }
      set { base.DefaultValue = value; }
    }



    /// <summary>
    /// This lets a property stand where a T is expected. A null property throws
    /// NullReferenceException here.
    /// </summary>
    public static implicit operator T(TfpProperty<T> property)
    {
      return property.Value;
    }
  }
}
