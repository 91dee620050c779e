/*
 * Row proxy that reports through HasRealRow whether a real row stands behind it.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IRowProxy
  {
    bool HasRealRow { get; }
  }
}
