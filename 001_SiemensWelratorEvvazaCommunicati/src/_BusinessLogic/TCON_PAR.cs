/*
 * Declares the items of the TCON_Par layout, which is not type-safe. Its names already include the
 * wizard's TSAP names, so it adds no aliases.
 */
namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>The layout of TCON_Par.</summary>
    internal class TCON_PAR : DbDataItems
    {
        public TCON_PAR(WizardDbType dbType)
            : base(dbType, false, "id", "connectiontype", "active_est", "block_length", "local_device_id", "local_tsap_id_len", "local_tsap_id", "rem_subnet_id_len", "rem_subnet_id", "rem_staddr_len", "rem_staddr", "rem_tsap_id_len", "rem_tsap_id", "next_staddr_len", "next_staddr")
        {
        }
    }
}
