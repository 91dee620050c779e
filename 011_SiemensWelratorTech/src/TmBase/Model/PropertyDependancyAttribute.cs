using System;

namespace Siemens.Welrator.Tech.TmBase.Model
{

  /// <summary>
  /// Used to mark methods which must be polled to detect a change to the model.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
  internal class PropertyDependancyAttribute : Attribute
  {
    /// <summary>
    /// With no names given, PropertyNames is an empty array.
    /// </summary>
    public PropertyDependancyAttribute(params string[] names) {
      PropertyNames = names;
    }

    public string[] PropertyNames {
      get;
      private set;
    }
  }
}
