namespace Siemens.Welrator.Tech.Framework.ExpertList.Interfaces
{
  public interface IExpertList
  {
  }

  public interface IExlGridDataSource
  {
  }
}
