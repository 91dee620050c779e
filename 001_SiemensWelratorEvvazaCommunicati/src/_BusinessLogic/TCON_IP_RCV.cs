/*
 * Declares the items of the TCON_IP_RFC layout and maps the wizard's TSAP-style names onto its
 * selector and establishment items.
 */
namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>The layout of TCON_IP_RFC: ISO on TCP with transport selectors.</summary>
    internal class TCON_IP_RCV : DbDataItems
    {
        public TCON_IP_RCV(WizardDbType dbType)
            : base(dbType, true, "id", "connectiontype", "activeestablished", "interfaceID", "remoteaddress", "remotetselector", "localtselector", "TechFunc.ConfigurationMode")
        {
            // An alias shares the same DataLayerItem, so either name reaches one value.
            AddAlias("local_tsap_id", "localtselector");
            AddAlias("rem_tsap_id", "remotetselector");
            AddAlias("active_est", "activeestablished");
        }
    }
}
