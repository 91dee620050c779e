namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Interface which consumes data records from a server side data block
    /// </summary>
    public interface IConsumeDataRecords
    {
        /// <param name="recordIndex">Index of the data block</param>
        /// <param name="dataRecord">Data record</param>
        /// <param name="parentCoreObjectId">Corresponding core object id</param>
        bool SetDataRecord(int recordIndex, byte[] dataRecord, string parentCoreObjectId);
    }
}
