/*
 * Smallest data element contract, exposing only a read-only Name.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataElements
{
  public interface IDataElement
  {
    string Name { get; }
  }
}
