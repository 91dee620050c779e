using System;

namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// Helpers shared by the technology objects.
  /// </summary>
  public static class Util
  {
    /// <summary>
    /// The object itself when it implements the interface, else the service of that type it
    /// provides; null when neither.
    /// </summary>
    public static object GetInterface(object source, Type interfaceType)
    {
      if (source == null || interfaceType == null)
      {
        return null;
      }
      if (interfaceType.IsInstanceOfType(source))
      {
        return source;
      }
      return (source as IServiceProvider)?.GetService(interfaceType);
    }

    /// <summary>
    /// Typed form of <see cref="GetInterface(object, Type)"/>.
    /// </summary>
    public static T GetInterface<T>(object source) where T : class
    {
      return GetInterface(source, typeof(T)) as T;
    }
  }
}
