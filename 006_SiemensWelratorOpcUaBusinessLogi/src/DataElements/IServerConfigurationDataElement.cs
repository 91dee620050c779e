/*
 * Named data element that also carries a configuration core object id.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataElements
{
  public interface IServerConfigurationDataElement : IDataElement
  {
    string ConfigurationCoreObjectId { get; }
  }         
}
