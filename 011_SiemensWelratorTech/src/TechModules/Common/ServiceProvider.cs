#region Using directives

using System;

#endregion

namespace Siemens.Welrator.Tech.TechModules.Common
{
  /// <summary>
  /// Implementation of service provider interface supporting only a single service.
  /// </summary>
  /// <typeparam name="T">Service type to provide</typeparam>
  internal sealed class ServiceProvider<T> : IServiceProvider where T : class
  {
    #region Fields

    /// <summary>
    /// The one service this provider returns; it may be null.
    /// </summary>
    private readonly T m_Service;

    #endregion

    #region Construction and destruction

    public ServiceProvider(T service)
    {
      m_Service = service;
    }

    #endregion

    #region IServiceProvider Members

    public object GetService(Type serviceType)
    {
      // Only an exact type match is served; a base type or an interface of T yields null.
      return (serviceType == typeof(T))
        ? m_Service : null;
    }

    #endregion
  }
}
