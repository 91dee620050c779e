namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>The layout of TCON_IP_v4: TCP and UDP over IPv4 addresses and ports.</summary>
    internal class TCON_IP_v4 : DbDataItems
    {
        public TCON_IP_v4(WizardDbType dbType)
            : base(dbType, true, "id", "connectiontype", "activeestablished", "interfaceID", "remoteaddress", "remoteport", "localport", "TechFunc.ConfigurationMode")
        {
            AddAlias("local_tsap_id", "localport");
            AddAlias("rem_tsap_id", "remoteport");
            AddAlias("active_est", "activeestablished");
        }
    }
}
