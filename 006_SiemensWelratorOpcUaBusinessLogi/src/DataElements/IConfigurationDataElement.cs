namespace Siemens.Welrator.OpcUa.BusinessLogic.DataElements
{
  /// <summary>
  /// data of a configuration (connection, folder of node lists, folder of methods)
  /// </summary>
  public interface IConfigurationDataElement : IDataElement
  {
    /// <summary>
    /// object id of the configuration data
    /// </summary>
    string ConfigurationCoreObjectId { get; }

    /// <summary>
    /// datablock name of the configuration data block
    /// </summary>
    string ConfigurationDataBlockName { get; }

    /// <summary>
    /// datablock name of the user data block
    /// </summary>
    string UserDataDataBlockName { get; }
  }
}
