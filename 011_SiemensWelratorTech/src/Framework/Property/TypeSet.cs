using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The data types of constant properties, by their program names.
  /// </summary>
  public static class TypeSet
  {
    public static readonly TypeClass REAL = TypeClass.Real;

    public static readonly TypeClass INT = TypeClass.Int;
  }
}
