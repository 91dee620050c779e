namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// data handler of one client or server configuration object
    /// </summary>
    public interface IDataHandler
    {
    }
}
