/*
 * Resolves a service by its type argument through GetService<T>.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  public interface IServiceFactory
  {
    T GetService<T>();
  }
}
