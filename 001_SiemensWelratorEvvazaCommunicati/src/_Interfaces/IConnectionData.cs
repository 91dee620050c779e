namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Interface for dealing with the db number of the local and remote wizard interface dbs
    /// </summary>
    internal interface IConnectionData
    {
        /// <summary>
        /// Gets or sets the local UDT database Id.
        /// </summary>
        string LocalSdtDBId { get; set; }
        /// <summary>
        /// Gets or sets the remote UDT database Id.
        /// </summary>
        string RemoteSdtDBId { get; set; }
        /// <summary>
        /// Gets or sets the local db number
        /// </summary>
        string LocalSdtDbNumber { get; set; }
        /// <summary>
        /// Gets or sets the remote db number
        /// </summary>
        string RemoteSdtDbNumber { get; set; }
    }
}
