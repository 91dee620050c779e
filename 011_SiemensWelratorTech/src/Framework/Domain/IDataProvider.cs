namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// Reads and writes the members of a technology object's data (its start values).
  /// </summary>
  public interface IDataProvider
  {
    object GetDataValue(string dataName);

    void SetDataValue(string dataName, object value);
  }
}
