using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// This interface defines a service which should deliver all datarecords, which should be written to the devices
    /// </summary>
    public interface IProvideDataRecords
    {
        /// <summary>
        /// Initializes the data records for the given parent core object
        /// </summary>
        object Initialize(string parentCoreObjectId);

        /// <summary>
        /// Checks consitency for data records, returns false, when there are errors, which can be queried inside the momento
        /// with the method TryGetConsistencyError
        /// </summary>
        bool CheckConsistency(object momento);

        /// <summary>
        /// Fills an existing MessageCell with an error information; only if inconsistency found
        /// </summary>
        bool TryGetConsistencyError(object momento, out string serviceId, out string msgId, out MessageCellParameters parameters);

        /// <summary>
        /// Our service from the runtime project will then know, how much records are supported
        /// </summary>
        string IndexList(object momento);

        /// <summary>
        /// Gets the datarecord with a specific index
        /// </summary>
        byte[] GetDataRecord(object momento, int recordIndex);
    }
}
