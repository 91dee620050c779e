namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>The layout of TCON_Configured: a connection configured in the hardware.</summary>
    internal class TCON_Configured : DbDataItems
    {
        public TCON_Configured(WizardDbType dbType)
            : base(dbType, true, "id", "connectiontype", "interfaceID")
        {
        }
    }
}
