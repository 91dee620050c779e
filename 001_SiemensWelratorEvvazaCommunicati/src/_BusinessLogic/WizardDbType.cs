namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>The data layout of a connection DB.</summary>
    internal enum WizardDbType
    {
        Undefined,
        TCON_IP_v4,
        TCON_IP_RCV,
        TCON_Configured,
        TCON_ISOnative,
        TCON_FDL,
        TCON_Par,
        TCON_Param
    }
}
